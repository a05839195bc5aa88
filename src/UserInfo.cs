using System;
using System.Collections.Generic;

/// <summary>
/// The player's saved data.
/// </summary>
[Serializable]
public class UserInfo
{
    public int Gold;
    public int Diamond;
    public int Lv = 1;
    public int BestScore;
    public int GiftNum;
    /// <summary>
    /// The drink index (1 to 4) of each gift won.
    /// </summary>
    public List<int> GiftInd = new List<int>();
    public int UiBgInd;
    public int WeapsonInd;
    public int GuidStap;
    public bool SoundState = true;
}
