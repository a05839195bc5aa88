/*
 * Row classes for data tables, each a set of public fields with a ToString that lists them as
 * label-value pairs. Public fields and the default constructor let LitJson's JsonMapper, as used
 * by ConfigDataManager.LoadJson, fill a list of any of them by matching JSON keys to field names.
 * Most rows carry both ID and Item_ID; BlockRGBDefine has no Item_ID and SkillDataDefine has no
 * ID. Sizes, offsets, materials, effects and rewards are kept as raw strings, so this file sets no
 * format for them.
 */
using UnityEngine;
using System;

/// <summary>
/// ID with red, green and blue ints; for ID 1, R 255, G 0, B 0, ToString gives "ID: 1,R: 255 G: 0,
/// B: 0,".
/// </summary>
public class BlockRGBDefine
{
    public int ID;
    public int R;
    public int G;
    public int B;
    public override string ToString()
    {
        return string.Format("ID: {0},R: {1} G: {2}, B: {3},", ID, R, G, B);
    }
}
/// <summary>
/// Flags such as Placable, Eatable and IsRug are plain ints with no range enforced here; Zoom is
/// the only double.
/// </summary>
public class CraftDataDefine
{
    public int ID;
    public int Item_ID;
    public string Item;
    public string Materials;
    public int PlayerLevel;
    public int Limit;
    public int Placable;
    public int Eatable;
    public int HasTabletop;
    public int CanPlace;
    public int WallDecor;
    public int IsRug;
    public string Description;
    public string Effect;
    public string HorizontalSize;
    public string TableSize;
    public string Offsets;
    public double Zoom;
    /// <summary>
    /// The format has 18 placeholders, 0 to 17, matching the 18 fields in declaration order.
    /// </summary>
    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1} Item: {2}, Materials: {3},PlayerLevel: {4},Limit: {5},Placable: {6},Eatable: {7},HasTabletop: {8},CanPlace: {9},WallDecor: {10},IsRug: {11},Description: {12},Effect: {13},HorizontalSize: {14},TableSize: {15},Offsets: {16},Zoom: {17}", ID, Item_ID, Item, Materials, PlayerLevel, Limit, Placable, Eatable, HasTabletop, CanPlace, WallDecor, IsRug, Description, Effect, HorizontalSize, TableSize, Offsets, Zoom);
    }
}

/// <summary>
/// The field is named time in lowercase, though ToString labels it Time.
/// </summary>
public class MaterialsDataDefine
{
    public int ID;
    public int Item_ID;
    public string Materials;
    public int Type;
    public int Location;
    public int Obtain_Weight;
    public int Require_Level;
    public int Price;
    public int Value;
    public string Description;
    public int time;

    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1}, Materials: {2},Type: {3},Location: {4}, Obtain_Weight: {5}, Require_Level: {6},Price: {7},Value: {8},Description: {9},Time: {10}", ID, Item_ID, Materials, Type, Location, Obtain_Weight, Require_Level, Price, Value, Description, time);
    }
}

/// <summary>
/// Pairs an item with a stats text and a description text.
/// </summary>
public class StatsDataDefine
{
    public int ID;
    public int Item_ID;
    public string Stats;
    public string StatsDescr;

    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1}, Stats: {2}, StatsDescr: {3}", ID, Item_ID, Stats, StatsDescr);
    }
}

/// <summary>
/// QuestLength and QuestTimes are ints with no unit given here.
/// </summary>
public class QuestDataDefine
{
    public int ID;
    public int Item_ID;
    public int QuestLength;
    public int QuestTimes;
    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1}, QuestLength: {2}, QuestTimes: {3}", ID, Item_ID, QuestLength, QuestTimes);
    }
}

/// <summary>
/// Keyed by SkillID; it is the only row here without an ID field.
/// </summary>
public class SkillDataDefine
{
    public int SkillID;
    public int Item_ID;
    public string SkillName;
    public int CurrentSkillLevel;
    public int ExpRequired;
    public string Description;
    public int SkillData;
    public int SameSkill;
    public int GoodBad;
    public int Upgradable;
    /// <summary>
    /// Lists all ten fields in declaration order, placeholders 0 to 9.
    /// </summary>
    public override string ToString()
    {
        return string.Format("SkillID: {0},Item_ID: {1}, SkillName: {2}, CurrentSkillLevel: {3},ExpRequired: {4},Description: {5},SkillData: {6},SameSkill: {7},GoodBad: {8},Upgradable: {9}", SkillID, Item_ID, SkillName, CurrentSkillLevel, ExpRequired, Description, SkillData, SameSkill, GoodBad, Upgradable);
    }
}

/// <summary>
/// Each row gives an item an integer Odds value and a Group number.
/// </summary>
public class DrawCardDefine
{
    public int ID;
    public int Item_ID;
    public string Item;
    public int Odds;
    public int Group;
    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},Item: {2},Odds: {3},Group: {4}", ID, Item_ID, Item, Odds, Group);
    }
}

/// <summary>
/// GemPerSec is a double, while SpeedUpTime, DiamondValue and AdSpeedUpOdds are ints.
/// </summary>
public class SpeedUpDefine
{
    public int ID;
    public int Item_ID;
    public string ItemName;
    public int SpeedUpTime;
    public int DiamondValue;
    public int AdSpeedUpOdds;
    public double GemPerSec;
    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},ItemName: {2},SpeedUpTime: {3},DiamondValue: {4},AdSpeedUpOdds: {5},GemPerSec: {6}", ID, Item_ID, ItemName, SpeedUpTime, DiamondValue, AdSpeedUpOdds, GemPerSec);
    }
}

/// <summary>
/// Holds PartName_ and PartName as two separate strings.
/// </summary>
public class NpcOutfitDefine
{
    public int ID;
    public int Item_ID;
    public int Type;
    public string PartName_;
    public string Part;
    public string PartName;
    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},Type: {2},Part: {3},PartName: {4}", ID, Item_ID, Type, Part, PartName);
    }
}

/// <summary>
/// Matches the AdventurersTalks file key that ConfigDataManager.Init registers.
/// </summary>
public class AdventurersTalks
{
    public int ID;
    public int Item_ID;
    public string Talks;
    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},Talks: {2}", ID, Item_ID, Talks);
    }
}

/// <summary>
/// Name and description text for one quest area.
/// </summary>
public class QuestAreaDefine
{
    public int ID;
    public int Item_ID;
    public string AreaName;
    public string AreaDescription;
    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},AreaName: {2},AreaDescription: {3}", ID, Item_ID, AreaName, AreaDescription);
    }
}

/// <summary>
/// One adventurer name string per row.
/// </summary>
public class AdventurerNameDefine
{
    public int ID;
    public int Item_ID;
    public string AdventurerName;
    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},AdventurerName: {2}", ID, Item_ID, AdventurerName);
    }
}

/// <summary>
/// One quest name per row.
/// </summary>
public class QuestNameDefine
{
    public int ID;
    public int Item_ID;
    public string QuestName;
    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},QuestName: {2}", ID, Item_ID, QuestName);
    }
}

/// <summary>
/// ExpRequired is an int per Level; LevelupReward is kept as text.
/// </summary>
public class PlayerLevelDefine
{
    public int ID;
    public int Item_ID;
    public int Level;
    public int ExpRequired;
    public string LevelupReward;
    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},Level: {2},ExpRequired: {3},LevelupReward: {4}", ID, Item_ID, Level, ExpRequired, LevelupReward);
    }
}

/// <summary>
/// Same shape as PlayerLevelDefine, plus an int ServeLimit.
/// </summary>
public class NpcLevelDefine
{
    public int ID;
    public int Item_ID;
    public int Level;
    public int ExpRequired;
    public int ServeLimit;
    public string LevelupReward;
    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},Level: {2},ExpRequired: {3},ServeLimit: {4},LevelupReward: {5}", ID, Item_ID, Level, ExpRequired, ServeLimit, LevelupReward);
    }
}

/// <summary>
/// Pairs a SkillNumber with an int SkillWeight.
/// </summary>
public class SkillGeneratorDefine
{
    public int ID;
    public int Item_ID;
    public int SkillNumber;
    public int SkillWeight;
    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},SkillNumber: {2},SkillWeight: {3}", ID, Item_ID, SkillNumber, SkillWeight);
    }
}

/// <summary>
/// Pairs a LossAmount with an int LossWeight.
/// </summary>
public class BanishLossDefine
{
    public int ID;
    public int Item_ID;
    public int LossAmount;
    public int LossWeight;
    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},LossAmount: {2},LossWeight: {3}", ID, Item_ID, LossAmount, LossWeight);
    }
}

/// <summary>
/// GemAmount and ExtraGems are separate ints; Price is an int too, with no currency or scale shown.
/// </summary>
public class ShopDataDefine
{
    public int ID;
    public int Item_ID;
    public int GemAmount;
    public int ExtraGems;
    public int Price;
    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},GemAmount: {2},ExtraGems: {3},Price: {4}", ID, Item_ID, GemAmount, ExtraGems, Price);
    }
}

/// <summary>
/// Pairs an EnlargementTimes count with its int EnlargementCost.
/// </summary>
public class MapExpandDataDefine
{
    public int ID;
    public int Item_ID;
    public int EnlargementTimes;
    public int EnlargementCost;
    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},EnlargementTimes: {2},EnlargementCost: {3}", ID, Item_ID, EnlargementTimes, EnlargementCost);
    }
}

/// <summary>
/// Links a Language text to an Identifier text.
/// </summary>
public class LanguageDataDefine
{
    public int ID;
    public int Item_ID;
    public string Language;
    public string Identifier;
    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},Language: {2},Identifier: {3}", ID, Item_ID, Language, Identifier);
    }
}
