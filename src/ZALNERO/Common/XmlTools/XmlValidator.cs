/*
 * Checks XML against a schema file: an instance loads a file into an XmlDocument through a
 * schema-validating reader, while the static methods serialize an object with XmlSerializer into
 * memory and read it back through such a reader. The instance path and ValidateFragment add error
 * messages to one static list that they share and clear, so GetErrors shows what the latest of
 * them left.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.IO;
using System.Collections;
using System.Diagnostics;



namespace ZALNERO.Common.XmlTools
{
	/// <summary>
	/// XML Validator.
	/// </summary>

	public class XmlValidator
	{
		readonly string schemaPath;
		readonly string fileName;
		/// <summary>
		/// The result of this validator; the constructor sets it to true.
		/// </summary>
		bool isValid;
		/// <summary>
		/// The list is static, so every validator instance and both static methods share one error
		/// collection; a new validator and ValidateFragment clear it.
		/// </summary>
		static readonly ArrayList errors = new ArrayList();

		public XmlValidator (string fileName, string schemaFileName)
		{
			this.fileName = fileName;
			this.schemaPath = schemaFileName;
		
			isValid = true;
			// Clears the shared list, discarding errors any other validator or ValidateFragment
			// gathered.
			errors.Clear ();
		}


		public ArrayList GetErrors ()
		{
			// Returns the shared list itself, so later validators or ValidateFragment calls change
			// it.
			return errors;
		}


		public bool Validate ()
		{
			try {
				XmlReaderSettings settings = new XmlReaderSettings {
					ValidationType = ValidationType.Schema
				};
				// A null namespace takes the schema's own target namespace; a missing schema
				// throws into the catch.
				settings.Schemas.Add (null, schemaPath);

				// With no handler in settings, a schema error during loading throws and reaches
				// the catch, not the callback.
				using (XmlReader reader = XmlReader.Create (fileName, settings)) {
					XmlDocument doc = new XmlDocument ();
					doc.Load (reader);

					doc.Validate (ValidationCallBack);
				}

			} catch (Exception ex) {
				isValid = false;
				errors.Add (ex.Message);
			}

			return isValid;
		}




		/// <summary>
		/// Validates an object against a schema.
		/// </summary>
		/// <param name="o">
		/// Object to be validated.
		/// </param>
		[Obsolete ("Use ValidateFragment")]
		public static bool Validate (object o, string schemapath)
		{
			bool valid = true;

			// Null input or a missing schema file gives false.
			if (o == null)
				return false;

			if (!File.Exists (schemapath))
				return false;

			XmlSerializer ser = new XmlSerializer (o.GetType ());

			using (MemoryStream memoria = new MemoryStream ()) {

				ser.Serialize (memoria, o);
				memoria.Flush ();
				// Rewinds so the reader starts at the serialized XML, not the stream's end.
				memoria.Position = 0;
				XmlReaderSettings settings = new XmlReaderSettings {
					ValidationType = ValidationType.Schema
				};

				settings.Schemas.Add (null, schemapath);
				// The handler stops schema errors from throwing; reading goes on and only valid is
				// cleared.
				settings.ValidationEventHandler += delegate(object sender, ValidationEventArgs e) {
			valid = false;
				};

				using (XmlReader reader = XmlReader.Create (new XmlTextReader (memoria), settings)) {
					while (reader.Read ()) ;
				}
			}
			return valid;
		}

		/// <summary>
		/// Validates an object against a schema.
		/// </summary>
		/// <param name="o">
		/// Object to be validated.
		/// </param>
		public static bool ValidateFragment (object o, string schemapath)
		{
			bool valid = true;

			if (o == null)
				return false;

			if (!File.Exists (schemapath))
				return false;
		
			// Cleared after the early checks, so those false returns keep earlier errors.
			errors.Clear ();

			try {
				XmlSerializer ser = new XmlSerializer (o.GetType ());

				using (MemoryStream memoria = new MemoryStream ()) {
					ser.Serialize (memoria, o);
					memoria.Flush ();
					memoria.Position = 0;
					XmlReaderSettings settings = new XmlReaderSettings {
					    ValidationType = ValidationType.Schema
					};

					settings.Schemas.Add (null, schemapath);
					settings.ValidationEventHandler += delegate(object sender, ValidationEventArgs e) {
						valid = false;
						errors.Add (e.Message);
						Trace.WriteLine ("XmlValidator (Error): " + e.Message);
					};

					XmlParserContext context = new XmlParserContext (null,
						                           null, "", XmlSpace.None);
					XmlReader reader = XmlReader.Create (memoria, settings, context);
					while (reader.Read ()) ;
				}

			} catch (XmlException ex) {
				// Exceptions are only traced, so the result can be false while GetErrors is empty.
				valid = false;
				Trace.WriteLine ("ValidateFragment: XmlException: " + ex.Message);
			} catch (XmlSchemaException ex) {
				valid = false;
				Trace.WriteLine ("ValidateFragment: XmlSchemaException: " + ex.Message);
			} catch (Exception ex) {
				valid = false;
				Trace.WriteLine ("ValidateFragment: GeneralException: " + ex.Message);
			}

			return valid;
		}

		/// <summary>
		/// Every event doc.Validate reports, whatever its severity, marks the file invalid and
		/// records the message.
		/// </summary>
		void ValidationCallBack (object sender, ValidationEventArgs args)
		{
			isValid = false;
			errors.Add (args.Message);
		}
	}
}
