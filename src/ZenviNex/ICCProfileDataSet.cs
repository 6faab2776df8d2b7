namespace ZenviNex {
    /// <summary>
    /// Typed data set of an ICC profile: the ICCHeader table lists every header field and tag
    /// (name, label, value) for the grid, and the one-row ICCProfile table holds the header values
    /// that the profile panel binds as "ICCProfile.Column".
    /// </summary>
    [global::System.ComponentModel.ToolboxItem(true)]
    public class ICCProfileDataSet : global::System.Data.DataSet {

        private ICCHeaderDataTable tableICCHeader;

        private global::System.Data.DataTable tableICCProfile;

        public ICCProfileDataSet() {
            this.BeginInit();
            this.DataSetName = "ICCProfileDataSet";
            this.tableICCHeader = new ICCHeaderDataTable();
            base.Tables.Add(this.tableICCHeader);
            this.tableICCProfile = base.Tables.Add("ICCProfile");
            this.tableICCProfile.Columns.Add("ProfileCreationDate", typeof(global::System.DateTime));
            this.tableICCProfile.Columns.Add("ProfileConnectionSpaceSignature", typeof(string));
            this.tableICCProfile.Columns.Add("ProfileSignature", typeof(string));
            this.tableICCProfile.Columns.Add("ProfileCMMPackerName", typeof(string));
            this.tableICCProfile.Columns.Add("ProfileDeviceModel", typeof(string));
            this.tableICCProfile.Columns.Add("ProfileType", typeof(string));
            this.tableICCProfile.Columns.Add("ProfileVesion", typeof(string));
            this.tableICCProfile.Columns.Add("ProfileAttributes", typeof(long));
            this.tableICCProfile.Columns.Add("IlluminatorX", typeof(string));
            this.tableICCProfile.Columns.Add("IlluminatorY", typeof(string));
            this.tableICCProfile.Columns.Add("ProfileSource", typeof(string));
            this.tableICCProfile.Columns.Add("ProfileRenderingIntent", typeof(int));
            this.tableICCProfile.Columns.Add("ProfileCMMCreator", typeof(string));
            this.tableICCProfile.Columns.Add("Visible", typeof(bool));
            this.EndInit();
        }

        public ICCHeaderDataTable ICCHeader {
            get {
                return this.tableICCHeader;
            }
        }

        public global::System.Data.DataTable ICCProfile {
            get {
                return this.tableICCProfile;
            }
        }

        public class ICCHeaderDataTable : global::System.Data.DataTable {

            public ICCHeaderDataTable() {
                this.TableName = "ICCHeader";
                this.Columns.Add("PropertyName", typeof(string));
                this.Columns.Add("PropertyLabel", typeof(string));
                this.Columns.Add("Value", typeof(string));
            }

            public global::System.Data.DataRow AddICCHeaderRow(string propertyName, string propertyLabel, string value) {
                return this.Rows.Add(new object[] { propertyName, propertyLabel, value });
            }
        }
    }
}
