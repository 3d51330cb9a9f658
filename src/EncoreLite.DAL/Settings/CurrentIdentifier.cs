/*
 * Stores one static interaction GUID that any code can read or set.
 */
using System;

namespace EncoreLite.DAL
{
  public static class CurrentIdentifier
  {
    public static Guid InteractionGuid { get; set; } 
  }
}
