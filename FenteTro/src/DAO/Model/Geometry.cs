namespace FenteTro.DAO.Model
{
    /// <summary>
    /// Property type of a spatial column. DatabaseUtil's readers give such a property an empty
    /// Geometry when the provider reports no field type for the column.
    /// </summary>
    public class Geometry
    {
    }
}
