namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 行使方式
    /// </summary>
    public enum ExerciseWay
    {
        /// <summary>
        /// 未设置
        /// </summary>
        None = 0,
    }
}
