namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 图表周期。数值即图表引擎与周期栏页签使用的周期值（-1 表示未指定周期）；同一值的不同名称互为别名。
    /// </summary>
    public enum CycleType
    {
        /// <summary>
        /// 即时
        /// </summary>
        M_Min = 0,
        MinuteLine = M_Min,
        第一根K线 = M_Min,
        MinuteLine1 = M_Min,
        Minute = M_Min,
        MINUTE = M_Min,
        Tik = M_Min,

        /// <summary>
        /// 1分钟
        /// </summary>
        M_Tik = 1,

        /// <summary>
        /// 分时
        /// </summary>
        D_Day = 2,
        MinuteTick = D_Day,
        分时 = D_Day,
        Five = D_Day,

        M_Min3 = 3,
        M_Min5 = 5,
        M_Min10 = 10,
        M_Min15 = 15,
        M_Min30 = 30,
        M_Min60 = 60,
        M_Min90 = 90,
        M_Min120 = 120,
        M_Min180 = 180,
        M_Min240 = 240,

        /// <summary>
        /// 日K线
        /// </summary>
        M_1120 = 1120,
        KLine = M_1120,
        日线 = M_1120,
        ArtSystem = M_1120,
        K0 = M_1120,
        Ten = M_1120,

        /// <summary>
        /// 周K线
        /// </summary>
        M_1140 = 1140,
        时间分割线开始 = M_1140,

        /// <summary>
        /// 月K线
        /// </summary>
        M_1150 = 1150,

        /// <summary>
        /// 季K线
        /// </summary>
        M_1160 = 1160,

        /// <summary>
        /// 年K线
        /// </summary>
        M_1170 = 1170,
    }
}
