// Stand-in for Tibero's ADO.NET provider (Tibero.DataAccess.Client, not served): TiberoParameter as FenteTro's DatabaseUtil uses it.
using System.Data;
using System.Data.Common;

namespace Tibero.DataAccess.Client
{
    /// <summary>A named bind value for a Tibero command.</summary>
    public class TiberoParameter : DbParameter
    {
        public TiberoParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public override DbType DbType { get; set; } = DbType.Object;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }

        public override void ResetDbType()
        {
            DbType = DbType.Object;
        }
    }
}
