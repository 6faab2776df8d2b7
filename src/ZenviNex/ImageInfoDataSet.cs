namespace ZenviNex {
    /// <summary>
    /// Typed data set of the image information window: the image properties, the image metadata
    /// (EXIF tags, and the IPTC records nested in them) and the media properties.
    /// </summary>
    [global::System.ComponentModel.ToolboxItem(true)]
    public class ImageInfoDataSet : global::System.Data.DataSet {

        private ImagePropertiesDataTable tableImageProperties;

        private ImageMetadataDataTable tableImageMetadata;

        private MediaPropertiesDataTable tableMediaProperties;

        public ImageInfoDataSet() {
            this.BeginInit();
            this.DataSetName = "ImageInfoDataSet";
            this.tableImageProperties = new ImagePropertiesDataTable();
            base.Tables.Add(this.tableImageProperties);
            this.tableImageMetadata = new ImageMetadataDataTable();
            base.Tables.Add(this.tableImageMetadata);
            this.tableMediaProperties = new MediaPropertiesDataTable();
            base.Tables.Add(this.tableMediaProperties);
            this.EndInit();
        }

        [global::System.ComponentModel.Browsable(false)]
        public ImagePropertiesDataTable ImageProperties {
            get {
                return this.tableImageProperties;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        public ImageMetadataDataTable ImageMetadata {
            get {
                return this.tableImageMetadata;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        public MediaPropertiesDataTable MediaProperties {
            get {
                return this.tableMediaProperties;
            }
        }

        /// <summary>
        /// Named image properties (resolution, pixel format, file details...), one row per name.
        /// </summary>
        public class ImagePropertiesDataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnPropertyName;

            private global::System.Data.DataColumn columnValue;

            public ImagePropertiesDataTable() {
                this.TableName = "ImageProperties";
                this.columnPropertyName = this.Columns.Add("PropertyName", typeof(string));
                this.columnValue = this.Columns.Add("Value", typeof(object));
                this.PrimaryKey = new global::System.Data.DataColumn[] { this.columnPropertyName };
            }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public global::System.Data.DataRow FindByPropertyName(string propertyName) {
                return this.Rows.Find(new object[] { propertyName });
            }

            public global::System.Data.DataRow AddImagePropertiesRow(string propertyName, object value) {
                return this.Rows.Add(new object[] { propertyName, value });
            }
        }

        /// <summary>
        /// One row per metadata tag. The table is named MediaMetadata: nested metadata (IPTC) is
        /// written out as this data set's XML and bound again under that name.
        /// </summary>
        public class ImageMetadataDataTable : global::System.Data.DataTable {

            public ImageMetadataDataTable() {
                this.TableName = "MediaMetadata";
                this.Columns.Add("MetadataId", typeof(int));
                this.Columns.Add("MetadataContent", typeof(int));
                this.Columns.Add("MetadataName", typeof(string));
                this.Columns.Add("PropertyName", typeof(string));
                this.Columns.Add("Value", typeof(string));
                this.Columns.Add("MetadataModel", typeof(int));
                this.Columns.Add("PropertyType", typeof(int));
                this.Columns.Add("PropertyGroup", typeof(int));
            }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            /// <summary>
            /// Adds a tag: its id, its sort order, its name, its shown (localized) name, its
            /// formatted value and its metadata model.
            /// </summary>
            public global::System.Data.DataRow AddImageMetadataRow(int metadataId, int metadataContent, string metadataName, string propertyName, string value, int metadataModel) {
                return this.Rows.Add(new object[] { metadataId, metadataContent, metadataName, propertyName, value, metadataModel });
            }
        }

        /// <summary>
        /// Media properties (streams, codecs, shell properties), grouped into tabs by type and
        /// group.
        /// </summary>
        public class MediaPropertiesDataTable : global::System.Data.DataTable {

            public MediaPropertiesDataTable() {
                this.TableName = "MediaProperties";
                this.Columns.Add("PropertyType", typeof(int));
                this.Columns.Add("PropertyGroup", typeof(int));
                this.Columns.Add("PropertyName", typeof(string));
                this.Columns.Add("Value", typeof(string));
            }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public global::System.Data.DataRow AddMediaPropertiesRow(int propertyType, int propertyGroup, string propertyName, string value) {
                return this.Rows.Add(new object[] { propertyType, propertyGroup, propertyName, value });
            }
        }
    }
}
