using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using href.Utils;
namespace sysComponents {
public class SysEncodingConverter : ExpandableObjectConverter {
		private static List<Encoding> _allEncodingObjects = null;
		private static readonly object _encodingLock = new object();

		/// <summary>
		/// The list is built once, on first use, and shared by every converter instance; the second
		/// null check inside the lock stops two threads that both saw null from building it twice.
		/// </summary>
		private static List<Encoding> GetAllEncodingObjects() {
			if (_allEncodingObjects == null) {
				lock (_encodingLock) {
					if (_allEncodingObjects == null) {
						List<Encoding> list = new List<Encoding>();

						if (EncodingTools.AllEncodings != null) {
							foreach (int codePage in EncodingTools.AllEncodings) {
								try	{
									// Code pages the runtime cannot supply are dropped, so the
									// grid's drop-down only offers encodings that can actually be
									// created.
									list.Add(Encoding.GetEncoding(codePage));
								}
								catch {
									// Skip invalid code pages
								}
							}
						}

						_allEncodingObjects = list;
					}
				}
			}

			return _allEncodingObjects;
		}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context) {
			// We don't want to show properties of the Encoding class
			return false;
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
			// Indicate that we support a list of standard values
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
			// The list is exclusive, only the listed values are valid
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			// Return the list of available encodings
			return new StandardValuesCollection(GetAllEncodingObjects());
		}

		/// <summary>
		/// Every path to string falls back to the system default name, so the grid never shows an
		/// empty cell for a null, unknown or invalid value.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			if (destinationType == typeof(string)) {
				// Converting to string - return encoding name
				if (value == null) {
					return Encoding.Default.EncodingName;
				}

				// Handle direct encoding conversion
				if (value is Encoding encoding) {
					return encoding.EncodingName;
				}

				// Handle code page number conversion
				if (value is int codePage) {
					try	{
						return Encoding.GetEncoding(codePage).EncodingName;
					}
					catch {
						// If code page is invalid, return Default encoding name
						return Encoding.Default.EncodingName;
					}
				}

				// Handle string conversion (in case it's already a string)
				string encodingName = value.ToString();
				Encoding resultEncoding = GetEncodingByName(encodingName);
				return resultEncoding != null ? resultEncoding.EncodingName : Encoding.Default.EncodingName;
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}

		/// <summary>
		/// Null and unknown code page numbers give the system default encoding, while an unknown
		/// name goes through the name lookup, which also ends at the default.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {

			// Handle null value - return Default encoding
			if (value == null) {
				return Encoding.Default;
			}

			// Already an Encoding object?
			if (value is Encoding langObj) {
				return value;
			}

			// Numeric value (code page ID)?
			if (value is int id) {
				try {
					return Encoding.GetEncoding(id);
				} catch {
					// If conversion fails, return Default
					return Encoding.Default;
				}
			}

			// Convert from string name
			return GetEncodingByName(value.ToString());
		}

		/// <summary>
		/// Matching is by exact EncodingName, the text that ConvertTo produces, so a value shown in
		/// the grid converts back to the same encoding. A blank name or no match gives the system
		/// default.
		/// </summary>
		private Encoding GetEncodingByName(string value) {
			if (string.IsNullOrWhiteSpace(value)) {
				return Encoding.Default;
			}

			if (EncodingTools.AllEncodings != null) {
				foreach (int codePage in EncodingTools.AllEncodings) {
					try	{
						Encoding encoding = Encoding.GetEncoding(codePage);
						if (encoding.EncodingName == value) {
							return encoding;
						}
					}
					catch {
						// Skip invalid code pages
					}
				}
			}

			// If no match found, return Default encoding
			return Encoding.Default;
		}

		/// <summary>
		/// Encoding subclasses are accepted as well as the Encoding type itself.
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			if (sourceType == typeof(string) || sourceType == typeof(int) || typeof(Encoding).IsAssignableFrom(sourceType)) {
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		public override string ToString() {
			return base.ToString();
		}
	}
}
