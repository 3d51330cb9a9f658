using System.IO;
using System.Xml;
using System.Xml.Schema;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Encore.Utilities
{
    /// <summary>
    /// Validates XML against an XML schema.
    /// </summary>
    public static class XmlSchemaValidator
    {
        /// <summary>
        /// Validates the XML against the schema; each error or warning becomes one result.
        /// </summary>
        public static ValidationResults ValidateXml(string xml, string schema)
        {
            var results = new ValidationResults();
            var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
            settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
            settings.ValidationEventHandler += (sender, e) => results.AddResult(new ValidationResult(e.Message));

            using (var schemaReader = XmlReader.Create(new StringReader(schema)))
            {
                settings.Schemas.Add(null, schemaReader);
            }

            using (var reader = XmlReader.Create(new StringReader(xml), settings))
            {
                while (reader.Read())
                {
                }
            }

            return results;
        }
    }
}
