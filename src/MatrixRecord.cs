/// <summary>
/// Eight integer cells held as separate fields, Cell0 through Cell7.
/// </summary>
internal struct MatrixRecord
{
    public int Cell0;
    public int Cell1;
    public int Cell2;
    public int Cell3;
    public int Cell4;
    public int Cell5;
    public int Cell6;
    public int Cell7;
}
