namespace ZenviNex {
    /// <summary>
    /// Data set of the maker note tags. It is loaded with the EXIF tag table but nothing reads it
    /// yet, so it holds no table.
    /// </summary>
    [global::System.ComponentModel.ToolboxItem(true)]
    public class MetadataMakerTagDataSet : global::System.Data.DataSet {

        public MetadataMakerTagDataSet() {
            this.DataSetName = "MetadataMakerTagDataSet";
        }
    }
}
