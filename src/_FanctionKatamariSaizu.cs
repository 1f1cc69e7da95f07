/// <summary>
/// Static helpers that ignore their int argument and each return one fixed string.
/// </summary>
public class _FanctionKatamariSaizu
{

    public static string Katamari_Saizu(int nam)
    {
        string _Fanction = "1m";

        return _Fanction;
    }
   public static string Time_HunByou(int nam)
    {
        string _Fanction = "5分";
        return _Fanction;
    }
}
