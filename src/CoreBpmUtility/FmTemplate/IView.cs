namespace CoreBpmUtility.FmTemplate
{
    /// <summary>
    /// 视图：由视图模型调用
    /// </summary>
    public interface IView
    {
        /// <summary>
        /// 向用户显示消息
        /// </summary>
        void alert(string message);
    }
}
