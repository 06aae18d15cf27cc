/*
 * Declares the game's shared enumerations, plus an empty Enums class. No member has an explicit
 * value, so each member's number is its position counting from zero.
 */
using UnityEngine;

internal class Enums
{
}

/// <summary>
/// Values follow declaration order (Box is 0 and Boss1 is 31), so inserting or reordering a member
/// changes the number of every member after it.
/// </summary>
public enum ElementTag
{
	Box,
	Stone,
	Side,
	Water,
	Tree,
	FirePitfall,
	IcePitfall,
	LightPitfall,
	DarkPitfall,
	FireTrap,
	IceTrap,
	LightTrap,
	DarkTrap,
	Person,
	Person_sub,
	FireItem,
	IceItem,
	ArcaneItem,
	MoBaoItem,
	PotenceItem,
	Monster, 
	MainCamera,
	Yun,
	Map,
	chuansong,
	FireItemSub,
	tongguan,
	road,
	cystal,
	Camera2D,
	Guaiwu2Shoot,
    Boss1,
    Boss2,
    Boss3,
    Boss4,
    Boss1_sub,
    Boss2_sub,
    Boss3_sub,
    Boss4_sub,
	Boss2Yun_sub,
	Baoxiang,
    Rune,
	Boss1_kuangbao,
    SoundManager
};

public enum GameMode
{
	None,
	HomePage,
	MainPlay,
    Item,
	Pause,
	GameOver,
    GameOver2,
    Pass,
    Help,
    Shop,
    SelectLevel,
    SelectWorld,
    Storage,
    HighScore,
    BloodGameOver,
    BloodGamePass
};

public enum ItemType
{ 
    None,
    Potence,
    Arcane,
    ArcaneExplosion,
    Transparent,
    Freeze,
    Fire


}

public enum GameKey
{
	Gold,
	Score,
	Cystal,

	KeyWhite,
    KeyRed,
	KeyBlue,
	KeyPurple,
	KeyFull,

	Bingjicao,
	Hongyaoshi,
	Xukongsuipian,
	Mohuangcao,
	Xingchenzhixie,
	Tianxiangyulu,
	Mochen,
	
	/// <summary>
	/// GameKey.Potence is 15, but ItemType.Potence is 1, so converting between the two enums must
	/// go by member name, not by integer cast.
	/// </summary>
	Potence,
	Arcane,
	ArcaneExplosion,
	Transparent,
	Freeze,
	Fire,
	Xingyunyaoji,//幸运药剂

	Lianjinyaoji,//炼金药剂
	Jingshenyaoji,//精神药剂
	Kangxingyaoji,//抗性药剂

	XingyunProgress,//幸运进度条
	LianjinProgress,//炼金进度条
	JingshenProgress,//精神进度条
	KangxingProgress,//抗性进度条
	keyValue,
	Baoxiang,//宝箱
	XingyunBili,
	
	LianjinBili,
	JingshenBili,
	kangxingBili,
	
	ShaguaiCount,
	ShaBossCount,
	DeadTimeCount,

	Sound,
	Review
};

public enum GameDataKey
{
	First_World,
	Second_World,
	Third_World,
	Fouth_World
};

public enum BossStatus
{ 

	None,
	Kouxue,
	Dikang,
	Mianyi,
	Baoji,
	Shanbi

}

public enum RoleDirection
{
	Front,
	Back,
	Left,
	Right,
	/// <summary>
	/// None comes last here (value 4), so default(RoleDirection) is Front, unlike GameMode,
	/// ItemType and BossStatus, whose None is 0.
	/// </summary>
	None
};
