namespace TelriNix
{
    /// <summary>
    /// SQL辅助（BllOrderInvoice 以 using static 引用，无成员）
    /// </summary>
    public static class FunSql
    {
    }
}
