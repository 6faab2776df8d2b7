using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;

    /// <summary>
    /// Drop-down UITypeEditor for enum values; flag enums get check boxes.
    /// </summary>
    internal sealed class EnumDropDownEditor : UITypeEditor
    {
        public EnumDropDownEditor()
        {
        }


        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
      return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Returns the value unchanged when there is no provider, no value, a non-enum value or no
        /// editor service, so the grid keeps the old value.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (provider == null) return value;
            if (value == null) return value;
            Type type = value.GetType();
            if (!type.IsEnum) return value;
            IWindowsFormsEditorService service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (service != null)
            {
                bool showCheckBoxes = false;
                // Only a FlagsAttribute declared on the type itself switches to check boxes.
                if (type.GetCustomAttributes(typeof(FlagsAttribute), false).Length > 0)
                {
                    showCheckBoxes = true;
                }

                using (EnumDropDownControl popup = new EnumDropDownControl(showCheckBoxes))
                {
                    popup.PopulateItems(context, service, value);
                    // Blocks until the drop-down closes; the value is read back afterwards.
                    service.DropDownControl(popup);
                    return popup.GetEnumValue();
                }
            }
            return value;
        }

        /// <summary>
        /// Lists the enum members; a plain list closes on click, a checked list lets several flags
        /// be combined.
        /// </summary>
        private sealed class EnumDropDownControl : UserControl
        {
            private readonly ListBox _listBox;
            private IWindowsFormsEditorService _editorService;
            private Type _enumType;
            private bool _updating;
            private readonly bool _isFlags;
            /// <summary>
            /// Index of the member whose value is zero, or -1 when the enum has none; it acts as
            /// the "no flags" entry.
            /// </summary>
            private int _zeroIndex = -1;

            public EnumDropDownControl(bool isFlags)
            {
                _isFlags = isFlags;
                if (isFlags)
                {
                    _listBox = CreateCheckedListBox();
                }
                else
                {
                    _listBox = CreateListBox();
                }
                Controls.Add(_listBox);
            }

            private ListBox CreateCheckedListBox()
            {
                CheckedListBox list = new CheckedListBox();
                // Checking on the first click avoids a separate select-then-check step.
                list.CheckOnClick = true;
                list.Dock = DockStyle.Fill;
                list.ItemCheck += OnItemCheck;
                return list;
            }

            private ListBox CreateListBox()
            {
                ListBox list = new ListBox();
                list.Dock = DockStyle.Fill;
                list.Click += OnListClick;
                return list;
            }

            /// <summary>
            /// Fills the list and marks the current value; context and value must not be null.
            /// </summary>
            public void PopulateItems(ITypeDescriptorContext context, IWindowsFormsEditorService editorService, object value)
            {
                if (context == null)
                {
                    throw new ArgumentNullException(StringTable.LookupString(-1936510670));
                }
                if (value == null)
                {
                    throw new ArgumentNullException(StringTable.LookupString(-1936521004));
                }

                _editorService = editorService;

                PropertyDescriptor descriptor = context.PropertyDescriptor;
                Type type = null;
                TypeConverter converter = null;
                if (descriptor != null)
                {
                    type = descriptor.PropertyType;
                    // The property type wins only if it is an enum; otherwise the runtime value's
                    // type and converter are used.
                    if (!type.IsEnum)
                    {
                        type = null;
                    }
                }

                if (type == null)
                {
                    type = value.GetType();
                    converter = TypeDescriptor.GetConverter(value);
                }
                else
                {
                    converter = context.PropertyDescriptor.Converter;
                }

                _enumType = type;
                // Suppresses OnItemCheck while the checks are set programmatically, so zero-item
                // rules do not fire during loading.
                _updating = true;
                _listBox.Items.Clear();

                if (converter.GetStandardValuesSupported(context))
                {
                    TypeConverter.StandardValuesCollection values = converter.GetStandardValues(context);
                    if (values != null)
                    {
                        foreach (object item in values)
                        {
                            string name = Enum.GetName(_enumType, item);
                            string text = converter.ConvertToString(context, item);
                            string description = string.Empty;
                            // Convert.ToInt32 throws for members outside the Int32 range, such as
                            // large ulong values.
                            if (Convert.ToInt32(item) == 0)
                            {
                                _zeroIndex = _listBox.Items.Count;
                            }
                            _listBox.Items.Add(new EnumItem(name, text, description, _listBox.Items.Count));
                        }
                    }
                }
                else
                {
                    FieldInfo[] fields = _enumType.GetFields(BindingFlags.Static | BindingFlags.Public);
                    foreach (FieldInfo field in fields)
                    {
                        object fieldValue = field.GetValue(null);
                        string name = field.Name;
                        string text = converter.ConvertToString(context, fieldValue);
                        string description = string.Empty;
                        DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                        if (attributes.Length > 0)
                        {
                            description = attributes[0].Description;
                        }
                        if (Convert.ToInt32(fieldValue) == 0)
                        {
                            _zeroIndex = _listBox.Items.Count;
                        }
                        _listBox.Items.Add(new EnumItem(name, text, description, _listBox.Items.Count));
                    }
                }

                CheckedListBox checkedList = _listBox as CheckedListBox;
                // Splits the formatted value into member names, for example "Read, Write" gives
                // Read and Write, each matched case-insensitively against the items.
                string formatted = Enum.Format(_enumType, value, StringTable.LookupString(-1936510524));
                foreach (string part in formatted.Split(new char[] { ',' }))
                {
                    string name = part.Trim();
                    for (int index = 0; index < _listBox.Items.Count; index++)
                    {
                        EnumItem item = (EnumItem)_listBox.Items[index];
                        if (string.Compare(item.GetName(), name, true, CultureInfo.CurrentUICulture) == 0)
                        {
                            if (checkedList != null)
                            {
                                checkedList.SetItemChecked(item.GetIndex(), true);
                                break;
                            }
                            _listBox.SetSelected(item.GetIndex(), true);
                            break;
                        }
                    }
                }

                // Selection only moves the highlight to the first row; it does not change which
                // boxes are checked.
                if (_isFlags)
                {
                    _listBox.SetSelected(0, true);
                }
                _updating = false;
            }

            /// <summary>
            /// Flags are rebuilt by joining the checked names and parsing them; no checks gives the
            /// zero value.
            /// </summary>
            public object GetEnumValue()
            {
                CheckedListBox checkedList = _listBox as CheckedListBox;
                EnumItem item;
                if (checkedList != null)
                {
                    StringBuilder builder = new StringBuilder();
                    foreach (object checkedItem in checkedList.CheckedItems)
                    {
                        item = (EnumItem)checkedItem;
                        if (builder.Length > 0)
                        {
                            builder.Append(StringTable.LookupString(-1936510516));
                        }
                        builder.Append(item.GetName());
                    }
                    if (builder.Length == 0)
                    {
                        return Enum.ToObject(_enumType, 0);
                    }
                    return Enum.Parse(_enumType, builder.ToString());
                }

                // Throws if nothing is selected, since SelectedItem is then null.
                item = (EnumItem)_listBox.SelectedItem;
                return Enum.Parse(_enumType, item.GetName());
            }

            private void OnListClick(object sender, EventArgs e)
            {
                if (_editorService != null)
                {
                    _editorService.CloseDropDown();
                }
            }

            private void OnItemCheck(object sender, ItemCheckEventArgs e)
            {
                if (_updating)
                {
                    return;
                }

                CheckedListBox list = sender as CheckedListBox;
                if (list == null)
                {
                    return;
                }

                // The last checked item cannot be unchecked when a zero member exists, so some
                // value always stays checked.
                if (_zeroIndex != -1 && e.NewValue == CheckState.Unchecked && list.CheckedItems.Count == 1)
                {
                    e.NewValue = CheckState.Checked;
                    return;
                }

                _updating = true;
                // Checking the zero item clears all others; checking any other item clears the
                // zero item.
                if (e.Index == _zeroIndex)
                {
                    for (int index = 0; index < list.Items.Count; index++)
                    {
                        list.SetItemChecked(index, index == e.Index);
                    }
                }
                else if (_zeroIndex != -1)
                {
                    list.SetItemChecked(_zeroIndex, false);
                }
                _updating = false;
            }

            internal sealed class EnumItem
            {
                private string _name;
                private string _text;
                private string _description;
                private int _index = -1;

                public EnumItem(string name, string text, string description)
                {
                    SetName(name);
                    SetText(text);
                    SetDescription(description);
                }

                public EnumItem(string name, string text, string description, int index)
                {
                    SetName(name);
                    SetText(text);
                    SetDescription(description);
                    SetIndex(index);
                }

                public string GetName()
                {
                    return _name;
                }

                public void SetName(string value)
                {
                    _name = value;
                }

                public string GetText()
                {
                    return _text;
                }

                public void SetText(string value)
                {
                    _text = value;
                }

                public string GetDescription()
                {
                    return _description;
                }

                public void SetDescription(string value)
                {
                    _description = value;
                }

                public int GetIndex()
                {
                    return _index;
                }

                public void SetIndex(int value)
                {
                    _index = value;
                }

                /// <summary>
                /// The list shows the converter's text, while the name is used for parsing.
                /// </summary>
                public override string ToString()
                {
                    return _text;
                }
            }
        }
    }
