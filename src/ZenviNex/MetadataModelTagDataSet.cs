namespace ZenviNex {
    /// <summary>
    /// Typed data set of a metadata tag table (EXIF tags by id, IPTC records by key): each tag's
    /// name, sort order, formatter class (in ZenviNex.Formatters), format string and metadata
    /// model. The tables are read with XmlReadMode.IgnoreSchema, so the schema is the one built
    /// here.
    /// </summary>
    [global::System.ComponentModel.ToolboxItem(true)]
    public class MetadataModelTagDataSet : global::System.Data.DataSet {

        private MetadataTagDataTable tableMetadataTag;

        public MetadataModelTagDataSet() {
            this.BeginInit();
            this.DataSetName = "MetadataModelTagDataSet";
            this.tableMetadataTag = new MetadataTagDataTable();
            base.Tables.Add(this.tableMetadataTag);
            this.EndInit();
        }

        public MetadataTagDataTable GetTagTable() {
            return this.tableMetadataTag;
        }

        public class MetadataTagDataTable : global::System.Data.DataTable {

            public MetadataTagDataTable() {
                this.TableName = "MetadataTag";
                this.Columns.Add("MetadataId", typeof(string));
                this.Columns.Add("IptcResourceTagKey", typeof(string));
                this.Columns.Add("Name", typeof(string));
                this.Columns.Add("Order", typeof(int));
                this.Columns.Add("Value", typeof(string));
                this.Columns.Add("Category", typeof(string));
                this.Columns.Add("Count", typeof(int));
            }

            /// <summary>
            /// The EXIF tag with this id (hexadecimal, as in "829A"), or null.
            /// </summary>
            public MetadataTagRow FindByMetadataId(string metadataId) {
                return this.FindBy("MetadataId", metadataId);
            }

            /// <summary>
            /// The IPTC record with this key, or null.
            /// </summary>
            public MetadataTagRow FindByIptcResourceTagKey(string iptcResourceTagKey) {
                return this.FindBy("IptcResourceTagKey", iptcResourceTagKey);
            }

            private MetadataTagRow FindBy(string columnName, string key) {
                foreach (MetadataTagRow row in this.Rows) {
                    if (string.Equals(row[columnName] as string, key, global::System.StringComparison.OrdinalIgnoreCase)) {
                        return row;
                    }
                }
                return null;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new MetadataTagRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(MetadataTagRow);
            }
        }

        /// <summary>
        /// One tag. Empty fields read as null (texts) or 0 (numbers).
        /// </summary>
        public class MetadataTagRow : global::System.Data.DataRow {

            internal MetadataTagRow(global::System.Data.DataRowBuilder rb) :
                    base(rb) {
            }

            public string GetName() {
                return this["Name"] as string;
            }

            public int GetOrder() {
                return this.IsNull("Order") ? 0 : (int)this["Order"];
            }

            public string GetValue() {
                return this["Value"] as string;
            }

            public string GetCategory() {
                return this["Category"] as string;
            }

            public int GetCount() {
                return this.IsNull("Count") ? 0 : (int)this["Count"];
            }
        }
    }
}
