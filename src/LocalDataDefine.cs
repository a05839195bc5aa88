/// <summary>
/// Keys of the data kept on the device.
/// </summary>
public class LocalDataDefine
{
    public const string LOCAL_KEY_USER_SAVEDATA = "LOCAL_KEY_USER_SAVEDATA";
}
