/*
 * Formats arrays as delimited text using a prefix, separator and postfix held per instance and
 * read on every call. GetInstance and CurrentInfo build an instance with a culture's list
 * separator. GetFormat returns the instance as the ICustomFormatter, so passing it to
 * string.Format sends each argument through Format.
 */
using System;
using System.Threading;
using System.Globalization;

namespace ZenviNex {
	public class ArrayFormatInfo : ICustomFormatter, IFormatProvider {
		public ArrayFormatInfo() {
		}

		/// <summary>
		/// Resolution order: a CultureInfo gives a new instance with its list separator. An
		/// ArrayFormatInfo is returned itself, so later edits to it are shared. Otherwise the
		/// provider's GetFormat is tried, and if everything fails, including a null provider, a
		/// fresh CurrentInfo is used.
		/// </summary>
		public static ArrayFormatInfo GetInstance(IFormatProvider provider) {
			ArrayFormatInfo info = null;

			CultureInfo ci = provider as CultureInfo;
			if(ci != null) {
				info = new ArrayFormatInfo();

				TextInfo textInfo = ci.TextInfo;
				if(textInfo != null) {
					info.Separator = textInfo.ListSeparator;
				}

				return info;
			} else {
				info = provider as ArrayFormatInfo;
				if(info != null) {
					return info;
				}
				if(provider != null) {
					info = provider.GetFormat(typeof(ArrayFormatInfo)) as ArrayFormatInfo;
					if(info != null) {
						return info;
					}
				}

				return CurrentInfo;
			}
		}

		public static ArrayFormatInfo CurrentInfo {
			get {
				ArrayFormatInfo info = new ArrayFormatInfo();

				CultureInfo ci = Thread.CurrentThread.CurrentCulture;
				if(ci != null) {
					TextInfo textInfo = ci.TextInfo;
					if(textInfo != null) {
						info.Separator = textInfo.ListSeparator;
					}
				}

				return info;
			}
		}

		public object GetFormat(Type formatType) {
			if(formatType != typeof(ICustomFormatter)) {
				return null;
			}
			return this;
		}

		/// <summary>
		/// Null gives null, and values that are not arrays of rank 1 or 2 fall back to IFormattable
		/// or ToString. Elements go through string.Format with formatProvider, so an
		/// ArrayFormatInfo provider also formats nested arrays.
		/// </summary>
		public string Format(string format, object arg, IFormatProvider formatProvider) {
			if(arg == null) {
				return null;
			}

			Array array = arg as Array;
			if(array != null) {
				string itemFormat = ApplicationUtilities.CreateFormatString(format, 0);

				switch(array.Rank) {
					case 1: {
						string[] items = new string[array.GetLength(0)];
						for(int i = 0; i < items.Length; i++) {
							items[i] = string.Format(formatProvider, itemFormat, array.GetValue(i));
						}

						return this.prefix + string.Join(this.separator, items) + this.postfix;
					}
					// Each row is wrapped in prefix and postfix, and rows are joined by new lines:
					// with "(", ")" and "; ", {{1,2},{3,4}} gives "(1; 2)" and then "(3; 4)".
					case 2: {
						string[] items = new string[array.GetLength(0)];
						for(int i = 0; i < items.Length; i++) {
							string[] subItems = new string[array.GetLength(1)];
							for(int j = 0; j < subItems.Length; j++) {
								subItems[j] = string.Format(formatProvider, itemFormat, array.GetValue(i, j));
							}
							items[i] = this.prefix + string.Join(this.separator, subItems) + this.postfix;
						}

						return string.Join(Environment.NewLine, items);
					}
				}
			}

			IFormattable formattable = arg as IFormattable;
			if(formattable == null) {
				return arg.ToString();
			}

			return formattable.ToString(format, formatProvider);
		}

		public string Prefix {
			get {
				return this.prefix;
			}
			set {
				this.prefix = value;
			}
		}

		public string Postfix {
			get {
				return this.postfix;
			}
			set {
				this.postfix = value;
			}
		}

		public string Separator {
			get {
				return this.separator;
			}
			set {
				this.separator = value;
			}
		}

		private string prefix = ResourceStrings.GetString(826179152);

		private string postfix = ResourceStrings.GetString(826179160);

		private string separator = ResourceStrings.GetString(826179136);
	}
}
