namespace FenteTro.Common.Const
{
    public enum ColumnMappingType
    {
        ColumnName,//TSRV_SVCCD
        ParamName,//p_TSRV_SVCCD
        ColumnAndParamName,//TSRV_SVCCD=p_TSRV_SVCCD
        ColumnAndColumn,//TSRV_SVCCD=TSRV_SVCCD
    }

    public static class ConstServer
    {
        /// <summary>
        /// 0 and the empty string serve as "all" filter values, so they cannot also be used as real
        /// key values.
        /// </summary>
        public const int ALL_INT = 0;
        public const string ALL_STRING = "";
    }


    public enum DAOStatus
    {
        Success = 0,
        Fail = 1
    }
}
