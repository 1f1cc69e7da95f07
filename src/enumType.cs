// FadeInOutのフェードの向き
public enum enumType
{
    /// <summary>
    /// As the first member, In has the value 0 and is the default.
    /// </summary>
    In,
    Out
}
