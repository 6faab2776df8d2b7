namespace ZenviNex {
    /// <summary>
    /// Typed data set of the ICC tag types: for each tag type signature ("XYZ", "curv", "text"...)
    /// the converter class (in ZenviNex.Converters) that reads its data and the formatter class (in
    /// ZenviNex.Formatters) that shows it. Read with XmlReadMode.IgnoreSchema.
    /// </summary>
    [global::System.ComponentModel.ToolboxItem(true)]
    public class ICCProfileTagFormatterDataSet : global::System.Data.DataSet {

        private IccTagTypeDataTable tableIccTagType;

        public ICCProfileTagFormatterDataSet() {
            this.BeginInit();
            this.DataSetName = "ICCProfileTagFormatterDataSet";
            this.tableIccTagType = new IccTagTypeDataTable();
            base.Tables.Add(this.tableIccTagType);
            this.EndInit();
        }

        public IccTagTypeDataTable IccTagType {
            get {
                return this.tableIccTagType;
            }
        }

        public class IccTagTypeDataTable : global::System.Data.DataTable {

            public IccTagTypeDataTable() {
                this.TableName = "IccTagType";
                global::System.Data.DataColumn signature = this.Columns.Add("Signature", typeof(string));
                this.Columns.Add("Converter", typeof(string));
                this.Columns.Add("Formatter", typeof(string));
                this.PrimaryKey = new global::System.Data.DataColumn[] { signature };
            }

            public IccTagTypeRow FindBySignature(string signature) {
                return (IccTagTypeRow)this.Rows.Find(new object[] { signature });
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new IccTagTypeRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(IccTagTypeRow);
            }
        }

        public class IccTagTypeRow : global::System.Data.DataRow {

            internal IccTagTypeRow(global::System.Data.DataRowBuilder rb) :
                    base(rb) {
            }

            public string GetConverter() {
                return this["Converter"] as string;
            }

            public string GetFormatter() {
                return this["Formatter"] as string;
            }
        }
    }
}
