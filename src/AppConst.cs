/// <summary>
/// Game constants and the server settings. The server is on this machine.
/// </summary>
public class AppConst
{
    /// <summary>
    /// Weapon prefab names under Prefab/Weapons, indexed by UserInfo.WeapsonInd.
    /// </summary>
    public static string[] WeaponPath = new string[] { "Weapon_1", "Weapon_2", "Weapon_3" };

    public static string SocketHost = "127.0.0.1";
    public static int SocketPort = 9000;
    /// <summary>
    /// An HTTP request goes to this address followed by its action id.
    /// </summary>
    public static string HttpUrl = "http://127.0.0.1:9000/";
}
