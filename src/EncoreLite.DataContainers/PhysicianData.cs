using System;
using Encore.Utilities.DataContainers;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// A physician in the physician list.
    /// </summary>
    [Serializable]
    public class PhysicianData
    {
        /// <summary>
        /// Gets or sets the physician GUID.
        /// </summary>
        public Guid PhysicianGuid { get; set; }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the group practice.
        /// </summary>
        public string Group { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the e-mail address.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the phone number.
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// Gets or sets the fax number.
        /// </summary>
        public string Fax { get; set; }

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        public AddressDC Address { get; set; } = new AddressDC();

        /// <summary>
        /// Gets or sets the specialty ID.
        /// </summary>
        public int SpecialtyId { get; set; }
    }
}
