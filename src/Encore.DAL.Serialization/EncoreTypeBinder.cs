using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Encore.DAL.Serialization
{
    /// <summary>
    /// Lets BinaryFormatter build only the types that the stored files hold: this library's own data and
    /// therapy data types, plain values, and the generic lists and dictionaries of them. Any other type is refused.
    /// </summary>
    public sealed class EncoreTypeBinder : SerializationBinder
    {
        /// <summary>
        /// Dictionary writes its comparer into the stream, so the open type of the default comparer
        /// is listed; it is taken from a live instance rather than named.
        /// </summary>
        private static readonly Type[] GenericTypes =
        {
            typeof(List<>), typeof(Dictionary<,>), typeof(KeyValuePair<,>), EqualityComparer<int>.Default.GetType().GetGenericTypeDefinition()
        };

        /// <summary>
        /// Gets the type named in the stream, or throws when the stored files never hold it.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            // This overload returns null for a type it cannot load, and that is refused like any
            // other type.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("Type not allowed in stored data: " + typeName);
            }

            return type;
        }

        private static bool IsAllowed(Type type)
        {
            if (type.IsArray)
            {
                return IsAllowed(type.GetElementType());
            }

            if (type.IsGenericType)
            {
                // A generic passes only when its definition is listed and every type argument
                // passes too, e.g. Dictionary<string, List<Guid>>.
                return GenericTypes.Contains(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsAllowed);
            }

            return type.Assembly == typeof(EncoreTypeBinder).Assembly || type.IsPrimitive || type == typeof(string) || type == typeof(Guid);
        }
    }
}
