namespace CYVADOR
{
    /// <summary>
    /// 对钟查询的时间范围
    /// </summary>
    public enum CheckMode
    {
        TODAY,      //当天
        YESTERDAY,  //昨天
        LASTFIVE,   //前五天
        LASTTEN,    //前十天
        THISMONTH,  //本月
        LASTMONTH,  //上月
        CUSTOM      //自定义时间范围
    }
}
