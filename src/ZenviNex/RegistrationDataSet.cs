namespace ZenviNex {
    using System;

    /// <summary>
    /// The usage and registration records, one row per product name and version, in the style of
    /// the generated <see cref="LicenseDataSet"/>.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Xml.Serialization.XmlRootAttribute("RegistrationDataSet")]
    public class RegistrationDataSet : global::System.Data.DataSet {

        private RegistrationDataTable tableRegistration;

        public RegistrationDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [global::System.ComponentModel.Browsable(false)]
        public RegistrationDataTable Registration {
            get {
                return this.tableRegistration;
            }
        }

        private void InitClass() {
            this.DataSetName = "RegistrationDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/RegistrationDataSet.xsd";
            this.EnforceConstraints = true;
            this.tableRegistration = new RegistrationDataTable();
            base.Tables.Add(this.tableRegistration);
        }

        /// <summary>
        /// Rows are kept one per product name and version, the primary key of the table.
        /// </summary>
        public sealed class RegistrationDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnProductName;

            private global::System.Data.DataColumn columnProductVersion;

            private global::System.Data.DataColumn columnRegistrationName;

            private global::System.Data.DataColumn columnOrganization;

            private global::System.Data.DataColumn columnProductKey;

            private global::System.Data.DataColumn columnCreated;

            private global::System.Data.DataColumn columnRegistered;

            private global::System.Data.DataColumn columnChanged;

            private global::System.Data.DataColumn columnUsageCount;

            private global::System.Data.DataColumn columnPlatform;

            private global::System.Data.DataColumn columnMachineName;

            private global::System.Data.DataColumn columnUserName;

            private global::System.Data.DataColumn columnProcessName;

            private global::System.Data.DataColumn columnProcessorCount;

            private global::System.Data.DataColumn columnKeyName;

            private global::System.Data.DataColumn columnKeyValue;

            public RegistrationDataTable() {
                this.TableName = "Registration";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn ProductNameColumn() {
                return this.columnProductName;
            }

            public global::System.Data.DataColumn ProductVersionColumn() {
                return this.columnProductVersion;
            }

            public global::System.Data.DataColumn RegistrationNameColumn() {
                return this.columnRegistrationName;
            }

            public global::System.Data.DataColumn OrganizationColumn() {
                return this.columnOrganization;
            }

            public global::System.Data.DataColumn ProductKeyColumn() {
                return this.columnProductKey;
            }

            public global::System.Data.DataColumn CreatedColumn() {
                return this.columnCreated;
            }

            public global::System.Data.DataColumn RegisteredColumn() {
                return this.columnRegistered;
            }

            public global::System.Data.DataColumn ChangedColumn() {
                return this.columnChanged;
            }

            public global::System.Data.DataColumn UsageCountColumn() {
                return this.columnUsageCount;
            }

            public global::System.Data.DataColumn PlatformColumn() {
                return this.columnPlatform;
            }

            public global::System.Data.DataColumn MachineNameColumn() {
                return this.columnMachineName;
            }

            public global::System.Data.DataColumn UserNameColumn() {
                return this.columnUserName;
            }

            public global::System.Data.DataColumn ProcessNameColumn() {
                return this.columnProcessName;
            }

            public global::System.Data.DataColumn ProcessorCountColumn() {
                return this.columnProcessorCount;
            }

            public global::System.Data.DataColumn KeyNameColumn() {
                return this.columnKeyName;
            }

            public global::System.Data.DataColumn KeyValueColumn() {
                return this.columnKeyValue;
            }

            public RegistrationRow NewRegistrationRow() {
                return ((RegistrationRow)(this.NewRow()));
            }

            public void AddRegistrationRow(RegistrationRow row) {
                // A duplicate name and version pair fails the primary key.
                this.Rows.Add(row);
            }

            /// <summary>
            /// Finds the row of a product name and version; null when there is none.
            /// </summary>
            public RegistrationRow GetRegistrationRow(string ProductName, string ProductVersion) {
                return ((RegistrationRow)(this.Rows.Find(new object[] {
                            ProductName,
                            ProductVersion})));
            }

            public global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            public override global::System.Data.DataTable Clone() {
                RegistrationDataTable cln = ((RegistrationDataTable)(base.Clone()));
                cln.InitRegistrationColumns();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new RegistrationDataTable();
            }

            internal void InitRegistrationColumns() {
                this.columnProductName = base.Columns["ProductName"];
                this.columnProductVersion = base.Columns["ProductVersion"];
                this.columnRegistrationName = base.Columns["RegistrationName"];
                this.columnOrganization = base.Columns["Organization"];
                this.columnProductKey = base.Columns["ProductKey"];
                this.columnCreated = base.Columns["Created"];
                this.columnRegistered = base.Columns["Registered"];
                this.columnChanged = base.Columns["Changed"];
                this.columnUsageCount = base.Columns["UsageCount"];
                this.columnPlatform = base.Columns["Platform"];
                this.columnMachineName = base.Columns["MachineName"];
                this.columnUserName = base.Columns["UserName"];
                this.columnProcessName = base.Columns["ProcessName"];
                this.columnProcessorCount = base.Columns["ProcessorCount"];
                this.columnKeyName = base.Columns["KeyName"];
                this.columnKeyValue = base.Columns["KeyValue"];
            }

            private void InitClass() {
                this.columnProductName = new global::System.Data.DataColumn("ProductName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProductName);
                this.columnProductVersion = new global::System.Data.DataColumn("ProductVersion", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProductVersion);
                this.columnRegistrationName = new global::System.Data.DataColumn("RegistrationName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRegistrationName);
                this.columnOrganization = new global::System.Data.DataColumn("Organization", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrganization);
                this.columnProductKey = new global::System.Data.DataColumn("ProductKey", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProductKey);
                this.columnCreated = new global::System.Data.DataColumn("Created", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreated);
                this.columnRegistered = new global::System.Data.DataColumn("Registered", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRegistered);
                this.columnChanged = new global::System.Data.DataColumn("Changed", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnChanged);
                this.columnUsageCount = new global::System.Data.DataColumn("UsageCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUsageCount);
                this.columnPlatform = new global::System.Data.DataColumn("Platform", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPlatform);
                this.columnMachineName = new global::System.Data.DataColumn("MachineName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachineName);
                this.columnUserName = new global::System.Data.DataColumn("UserName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserName);
                this.columnProcessName = new global::System.Data.DataColumn("ProcessName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcessName);
                this.columnProcessorCount = new global::System.Data.DataColumn("ProcessorCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcessorCount);
                this.columnKeyName = new global::System.Data.DataColumn("KeyName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKeyName);
                this.columnKeyValue = new global::System.Data.DataColumn("KeyValue", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKeyValue);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("RegistrationKey", new global::System.Data.DataColumn[] {
                                this.columnProductName,
                                this.columnProductVersion}, true));
                this.columnProductName.AllowDBNull = false;
                this.columnProductVersion.AllowDBNull = false;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RegistrationRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(RegistrationRow);
            }
        }

        public class RegistrationRow : global::System.Data.DataRow {

            private RegistrationDataTable tableRegistration;

            internal RegistrationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRegistration = ((RegistrationDataTable)(this.Table));
            }

            public string ProductName {
                get {
                    return ((string)(this[this.tableRegistration.ProductNameColumn()]));
                }
                set {
                    this[this.tableRegistration.ProductNameColumn()] = value;
                }
            }

            public string ProductVersion {
                get {
                    return ((string)(this[this.tableRegistration.ProductVersionColumn()]));
                }
                set {
                    this[this.tableRegistration.ProductVersionColumn()] = value;
                }
            }

            public string RegistrationName {
                get {
                    if ((this.IsNull(this.tableRegistration.RegistrationNameColumn()) == true)) {
                        return null;
                    }
                    return ((string)(this[this.tableRegistration.RegistrationNameColumn()]));
                }
                set {
                    this[this.tableRegistration.RegistrationNameColumn()] = value;
                }
            }

            public string Organization {
                get {
                    if ((this.IsNull(this.tableRegistration.OrganizationColumn()) == true)) {
                        return null;
                    }
                    return ((string)(this[this.tableRegistration.OrganizationColumn()]));
                }
                set {
                    this[this.tableRegistration.OrganizationColumn()] = value;
                }
            }

            public string ProductKey {
                get {
                    if ((this.IsNull(this.tableRegistration.ProductKeyColumn()) == true)) {
                        return null;
                    }
                    return ((string)(this[this.tableRegistration.ProductKeyColumn()]));
                }
                set {
                    this[this.tableRegistration.ProductKeyColumn()] = value;
                }
            }

            public global::System.DateTime Created {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableRegistration.CreatedColumn()]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Created\' column value is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRegistration.CreatedColumn()] = value;
                }
            }

            public global::System.DateTime Registered {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableRegistration.RegisteredColumn()]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Registered\' column value is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRegistration.RegisteredColumn()] = value;
                }
            }

            public global::System.DateTime Changed {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableRegistration.ChangedColumn()]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Changed\' column value is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRegistration.ChangedColumn()] = value;
                }
            }

            public int UsageCount {
                get {
                    try {
                        return ((int)(this[this.tableRegistration.UsageCountColumn()]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'UsageCount\' column value is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRegistration.UsageCountColumn()] = value;
                }
            }

            public string Platform {
                get {
                    if ((this.IsNull(this.tableRegistration.PlatformColumn()) == true)) {
                        return null;
                    }
                    return ((string)(this[this.tableRegistration.PlatformColumn()]));
                }
                set {
                    this[this.tableRegistration.PlatformColumn()] = value;
                }
            }

            public string MachineName {
                get {
                    if ((this.IsNull(this.tableRegistration.MachineNameColumn()) == true)) {
                        return null;
                    }
                    return ((string)(this[this.tableRegistration.MachineNameColumn()]));
                }
                set {
                    this[this.tableRegistration.MachineNameColumn()] = value;
                }
            }

            public string UserName {
                get {
                    if ((this.IsNull(this.tableRegistration.UserNameColumn()) == true)) {
                        return null;
                    }
                    return ((string)(this[this.tableRegistration.UserNameColumn()]));
                }
                set {
                    this[this.tableRegistration.UserNameColumn()] = value;
                }
            }

            public string ProcessName {
                get {
                    if ((this.IsNull(this.tableRegistration.ProcessNameColumn()) == true)) {
                        return null;
                    }
                    return ((string)(this[this.tableRegistration.ProcessNameColumn()]));
                }
                set {
                    this[this.tableRegistration.ProcessNameColumn()] = value;
                }
            }

            public int ProcessorCount {
                get {
                    try {
                        return ((int)(this[this.tableRegistration.ProcessorCountColumn()]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'ProcessorCount\' column value is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRegistration.ProcessorCountColumn()] = value;
                }
            }

            public string KeyName {
                get {
                    if ((this.IsNull(this.tableRegistration.KeyNameColumn()) == true)) {
                        return null;
                    }
                    return ((string)(this[this.tableRegistration.KeyNameColumn()]));
                }
                set {
                    this[this.tableRegistration.KeyNameColumn()] = value;
                }
            }

            public string KeyValue {
                get {
                    if ((this.IsNull(this.tableRegistration.KeyValueColumn()) == true)) {
                        return null;
                    }
                    return ((string)(this[this.tableRegistration.KeyValueColumn()]));
                }
                set {
                    this[this.tableRegistration.KeyValueColumn()] = value;
                }
            }

            public bool IsRegisteredNull() {
                return this.IsNull(this.tableRegistration.RegisteredColumn());
            }

            public bool IsChangedNull() {
                return this.IsNull(this.tableRegistration.ChangedColumn());
            }

            public bool IsUsageCountNull() {
                return this.IsNull(this.tableRegistration.UsageCountColumn());
            }
        }
    }
}
