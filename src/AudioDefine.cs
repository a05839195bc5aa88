/// <summary>
/// Maps sound names to asset name strings; the fields are static but not readonly, so any code can
/// reassign them.
/// </summary>
public class AudioDefine 
{
	//大厅背景音
	public static string HALL_BG = "bgm_lobby";
	//巫兮传奇背景音
	public static string WXHH_BG = "WXHHbgm";
	//匹配背景音
	public static string MATCH_BG = "bgm_cpt";
	//按钮点击
	public static string COMMON_BUTTON_CLICK="B02";
	//点击boss
	public static string FISH_CATCH_BOSS = "CoinLightMove";
	//转角度
	public static string CHANGE_GUN = "change_seat";
	//主渔场背景音
	public static string MAIN_WAVE_LOOP = "WaveBackground";
}
