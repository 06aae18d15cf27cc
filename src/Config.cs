/*
 * Holds the game's shared settings and runtime state as members of one class: resource path
 * strings for prefabs and textures, integer tile codes, trap and rune durations, prices and
 * damage, weighted drop tables, camera presets, and the current level, world and mode. Every field
 * is static or const, so each script that reads or writes one sees a single shared copy for the
 * life of the process. The three camera lists start empty and are filled only by CameraInit, so
 * that call must come before any index into them. Getachievement maps a kill count to one of ten
 * text entries from Language.achievement.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
 * 函数功能描述:游戏中常量定义管理
*/

public class Config //游戏控制基本配置
{
    /// <summary>
    /// Nested holder of const asset paths, so each value is fixed at compile time and cannot be
    /// reassigned at runtime. Entries mix bare names such as "road" with prefixed paths under
    /// GameResource/, Person/, Items/ and Textures/, the same prefixes the outer class also
    /// declares as separate fields.
    /// </summary>
    public class  ResourcePath{

        //       地板资源路径              设置携带激活哪个脚本
        public const string road_path = "road";                                          //GameMain.cs             
        public const string box_path= "box";                                             //GameMain.cs   
        /// <summary>
        /// The trap paths below all begin with the text of scene_path, so scene_path followed by
        /// the trap name gives an identical string.
        /// </summary>
        public const string fire_trap_path="GameResource/fire_trap";                     //fireTrap2.cs
        public const string light_trap_path="GameResource/light_trap";                   //lightTrap2.cs
        public const string snow_trap_path ="GameResource/snow_trap";                    //iceTrap2.cs
        public const string dark_trap_path="GameResource/dark_trap";                     //darkTrap2.cs  
        public const string chitexiao_path="GameResource/chitexiao";                     //canMoveItem.cs
        /// <summary>
        /// The four pitfall entries are bare names with no folder prefix, unlike the trap entries
        /// above them.
        /// </summary>
        public const string firePitfall_path= "firePitfall";                             //XuNiJianPan.cs
        public const string icePitfall_path="icePitfall";                                //XuNiJianPan.cs
        public const string lightPitfall_path="lightPitfall";                            //XuNiJianPan.cs
        public const string darkPitfall_path="darkPitfall";                              //XuNiJianPan.cs
        public const string roadcystal_path ="GameResource/roadcystal";
        public const string tongguan_path="GameResource/tongguan";                       //tongguanCystal.cs
        /// <summary>
        /// Each boss chest path is the text of scene_item followed by a file name, and the four
        /// differ only in the digit from 1 to 4.
        /// </summary>
        public const string boss1chest_path="GameResource/Item/Boss1_chest";             //tongguanCystal.cs
        public const string boss2chest_path="GameResource/Item/Boss2_chest";
        public const string boss3chest_path="GameResource/Item/Boss3_chest";
        public const string boss4chest_path="GameResource/Item/Boss4_chest";
        public const string side_path= "side";                                           //GameMain.cs
        public const string tree_path="tree";                                            //GameMain.cs
        public const string cystal_path="GameResource/cystal";                           //XuNiJianPan.cs
        public const string stroe_path="store";                                          //GameMain.cs
        public const string doorPre_path="GameResource/door";                            //GameMain.cs
        public const string grassRoad_path="GameResource/grassRoad";                     //GameMain.cs
        public const string waterRoad_path="water";                                      //waterRoad.cs
        /// <summary>
        /// Both person entries sit under the same folder that person_path names on the outer class.
        /// </summary>
        public const string personPre_path="Person/role";                                //GameMain.cs
        public const string mosterPre_path="Person/monster";                             //GameMain.cs
        /// <summary>
        /// Projectile entries share the Items/ prefix that item_path also holds.
        /// </summary>
        public const string fireItemPre_path="Items/FireItem";                           //AttackItemControl.cs ,guaiwu2Control.cs
        public const string guaiwu2Pre_path="Items/Guaiwu2Shoot";
        public const string boss4ShootPre_path="Items/Boss4Shoot";
        public const string fireBombPre_path="Items/FireBomb";                           //fireTrap2.cs
        public const string iceItemPre_path="Items/IceItem";                             //iceTrap2.cs
        public const string arcaneItemPre_path="Items/ArcaneItem";                       //ArcaneControl.cs , shootItems.cs
        public const string arcaneBombPre_path="Items/ArcaneBomb";                       //lightTrap2.cs
        public const string mobaoPre_path ="Items/MoboItem";                             //BossMagic.cs
        /// <summary>
        /// From here on the entries name folders and end with a slash, so appending a file name
        /// directly forms a path; the entries above already name one asset each.
        /// </summary>
        public const string select_level_path="Textures/SelectLevel/";                 //GameInterface.cs ,GameMain.cs
        public const string shop_path="Textures/Item/";                                  //GameStore.cs
        public const string select_world_path="Textures/SelectWorld/";                //SelectWorld.cs
        public const string storage_path="Textures/Storage/";                          //PaihangMenuControl.cs,Bag.cs,ButtonControl.cs
        public const string highscore_path="Textures/HighScore/";                      //PaihangMenuControl.cs,HighScore.cs
        public const string hompage_path="Textures/HomePage/";                         //HomePageControl.cs
        public const string gameFloor_path="Textures/floor/";                            //GameInterface.cs
        public const string tip_path="Textures/Tip/";                                   //GameInterface.cs
        public const string bloodScene_path="Textures/BloodScene/";                     //NumController.cs
        public const string help_path="Textures/Help/";                                 //ButtonControl.cs
        public const string play_path="Textures/MainPage/" ;                             //PauseControl.cs
        public const string store_path="Textures/Store/";                                //TransparentControl.cs
        public const string pay_path="Textures/Pay/";                                   //AddNodeItemCount.cs

    }
 
    
    /// <summary>
    /// Parent folder prefixes. All end in a slash except scene_world, so a name joined to
    /// scene_world needs its own separator.
    /// </summary>
    public const  string scene_path="GameResource/";                                      //道具父路径
    public const  string scene_world="GameResource/World";                   //不同世界的父路径
    public const  string scene_item="GameResource/Item/";             //宝箱的父路径             
    public const  string person_path="Person/";                          //怪物预制体的父路径
    public const  string item_path="Items/";                          //子弹预制体的父路径 
    public const  string texture_path="Textures/";              //贴图父路径
    public const string font_path="Textures/Font/";            //字体贴图父路径 
    /// <summary>
    /// world_path and bosstip_path carry no Textures/ prefix, so they form a full path only when
    /// appended after a parent such as texture_path.
    /// </summary>
    public const string world_path="SelectWorld/";            //世界图片路径
    public const string bosstip_path="Tips/";                //Boss图片提示路径
    public const string sound_path = "Sounds/";               //声音父路径
    public const string element_path="Element";               //章节图片父路径
    /// <summary>
    /// Static and mutable, so switching sound off here affects every script that reads it until it
    /// is set back.
    /// </summary>
    public static bool isSound = true;                       // 音效的开关
    
    /// <summary>
    /// iceTime and IceTrapTime are separate fields with different values, 8 and 15, so changing one
    /// leaves the other as it is.
    /// </summary>
    public static float iceTime=8.0f;                         //冰冻陷井冰冻时间
    public static float darkTrapTime=5.0f;                    //黑暗陷井持续时间
    public static float lightTrapTime=8.0f;                   //光明陷井持续时间
    public static float fireTrapTime=3.0f;                     //烈火陷井激活时间
    public static float  IceTrapTime=15.0f ;                    //冰冻陷井激活时间
    
    
    /// <summary>
    /// Plain static counters starting at zero; they keep whatever value was last written, across
    /// scene loads, until a caller resets them.
    /// </summary>
    public static int masterIndex = 0;                      //用于确定Transform的索引
    public static int longMonsterIndex=0;                   //用于生成近战怪物的标记索引

    
    /// <summary>
    /// currentLevel starts at 0 while currentWorld starts at 1, so the two do not share the same
    /// base when used as indexes.
    /// </summary>
    public static int currentStone=0;                            //当前人物区域（路径坐标万千）
    public static int currentLevel=0;                               //当前关卡
    public static int currentWorld=1;                               //当前世界
    public static int backScene=0;                            //人物掉入陷井，返回界面
    public static int TotalLevel = 0;                         //1---76关卡
    /// <summary>
    /// Both flags start false and stay as last set, since no scene change resets a static field.
    /// </summary>
    public static bool isSelectLevel = false;                 //是否由选择关卡进入游戏
    public static bool isAutoFloor =false;                 //是否自动检测地板坐标
    /// <summary>
    /// Tile codes form one run of distinct integers from 1 to 22 with no gaps, so a value of 0 or
    /// above 22 matches none of them. Being const, they can serve as switch case labels.
    /// </summary>
    public const  int WALL = 1;                               //墙体
    public const  int FLOOR =2;                               //主地板
    public const  int ICE_TRAP_SWICTH = 3;                    //冰封陷阱地板开关
    public const  int LIGHT_TRAP_SWICTH = 4;                  //光明陷阱开关
    public const  int FIRE_TRAP_SWICTH = 5;                  //烈火陷阱开关
    public const  int DARK_TRAP_SWICTH = 6;                 //黑暗陷阱开关
    /// <summary>
    /// Trap codes 7 to 10 are the switch codes 3 to 6 plus 4, in the same ice, light, fire, dark
    /// order; for example ICE_TRAP_SWICTH 3 lines up with ICE_TRAP 7.
    /// </summary>
    public const int ICE_TRAP =7;                           //冰冻陷阱
    public const int LIGHT_TRAP =8;                         //光明陷阱
    public const int FIRE_TRAP =9;                          //烈火陷阱
    public const int DARK_TRAP =10;                         //黑暗陷阱
    public const int BOX = 11;                              //宝箱
    public const int MAGIC_FRAGMENT =12;                     //魔法碎片
    public const int PERSON =13;                            //人物
    public const int LEVELUP = 14;                           //关卡结束传送带
    public const int TREE = 15;                              //树木
    public const int MONSTER = 16;                           //怪物
    public const int WATER_ROAD =17 ;                          //水路
    public const int WALL_SIDE =18;                               //第五大道 
    public const int STORE =19;                                      //商城
    public const int BLOOD_MONSTER_LONG=20;                          //血色城堡 近战怪物
    public const int BLOOD_MONSTER_SHORT=21;                        //血色城堡 远程怪物
    public const int BLOOD_BOSS=22;





  
    
    /// <summary>
    /// is2DMapLock is kept apart from is2DMap, so locking map input and switching to the 2D view
    /// are set independently.
    /// </summary>
    public static bool is2DMap = false;                      //控制是否以2D地图预览
    public static bool is2DMapLock=false;                    //锁住地图操作


    /// <summary>
    /// All three camera lists start empty and gain entries only through CameraInit; indexing one
    /// before that call throws ArgumentOutOfRangeException.
    /// </summary>
    public static List<string> cameraTransformList =new List<string>();               //存储相机信息
    public static List<string> xueseCameraTransformList =new List<string>();         //存储血色城堡相机信息
    public static List<string> cameraTransformList2D=new List<string>();              //存储2D相机信息
    public static bool isFollow=false;                                          //开启小游戏伴随Boss





    /// <summary>
    /// Rune costs in the same crystal currency that cystalCount tallies; static rather than const,
    /// so they can be changed while the game runs.
    /// </summary>
    public static int potenceGold=150;                    //精湛药剂消耗的魔晶石
    public static int ArcaneGold=200;                    //奥术之雨消耗的魔晶石
    public static int ArcaneExplosionGold=600;                //奥能风暴消耗的魔晶石
    public static int TransparentGold=200;                    //透明药剂消耗的魔晶石
    public static int FreezeGold=250;                    //冰能爆弹消耗的魔晶石 
    public static int FireGold=350;                 //火能爆弹消耗的魔晶石
    /// <summary>
    /// At 1000, MagicKey is the largest cost in this group, above ArcaneExplosionGold at 600.
    /// </summary>
    public static int MagicKey= 1000;                     //购买魔晶钥匙消耗的魔晶石 

    /// <summary>
    /// Starts at zero at each process start; nothing in this class stores or restores it.
    /// </summary>
    public static int cystalCount=0;                    //魔晶石数量
    public static bool isTongguan=false;                //是否通关
    
    /// <summary>
    /// The list holds references only: removing an entry does not destroy the GameObject, so
    /// Destroy has to be called on each one separately.
    /// </summary>
    public static List<GameObject> curTrapList = new List<GameObject>();  //用于关卡失败时,销毁变量

    public static int sceneStatus = 0;//0表示空白界面,1表示道具界面

    /// <summary>
    /// Stays 0 until a caller writes the start time of a level.
    /// </summary>
    public static float levelStartTime=0;
    /// <summary>
    /// Stays BossStatus.None until a caller assigns another state.
    /// </summary>
    public static BossStatus currentBossStatus=BossStatus.None; 



    /// <summary>
    /// Left unassigned, so it is null rather than empty until first written; a member call such as
    /// Length on it before then throws NullReferenceException.
    /// </summary>
    public static string kouxueValue;
    public static float iconTime=0;


    /// <summary>
    /// Tests the bands in ascending order and returns the first whose range contains killNum. Each
    /// band is 100 wider than the one before: 0–99, 100–299, 300–599, and so on up to 3600–4499,
    /// then 4500 and above. For killNum 2500 every test fails until 2100 &lt;= 2500 &lt; 2800,
    /// which returns index 6. Language.achievement must hold at least ten entries, since index 9 is
    /// read.
    /// </summary>
    public static string Getachievement(int killNum)
    {
        // Each lower bound equals the previous upper limit, so a boundary value such as 100 falls
        // in the higher band and returns index 1, not 0.
        if (killNum >= 0 && killNum < 100)
        {

            return Language.achievement[0];

        }
        else if (killNum >= 100 && killNum < 300)
        {

            return Language.achievement[1];
        }
        else if (killNum >= 300 && killNum < 600)
        {

            return Language.achievement[2];
        }
        else if (killNum >= 600 && killNum < 1000)
        {

            return Language.achievement[3];
        }
        else if (killNum >= 1000 && killNum < 1500)
        {
            return Language.achievement[4];
        }
        else if (killNum >= 1500 && killNum < 2100)
        {
            return Language.achievement[5];
        }
        else if (killNum >= 2100 && killNum < 2800)
        {

            return Language.achievement[6];
        }
        else if (killNum >= 2800 && killNum < 3600)
        {

            return Language.achievement[7];
        }
        else if (killNum >= 3600 && killNum < 4500)
        {

            return Language.achievement[8];
        }
        else if (killNum >= 4500)
        {

            return Language.achievement[9];
        }

        // Reached only for a negative killNum, since the branches above cover every value from 0
        // upward.
        return string.Empty;


    }
    /// <summary>
    /// 掉落值
    /// </summary>
    public static float durationPotenceTime = 2f;
    /// <summary>
    /// One effect duration per rune type, stored as floats; durationArcaneExplosionTime at 10 is
    /// the longest of the six.
    /// </summary>
    public static float durationTransparentTIme = 3f;
    public static float durationFreezeTime = 3f;
    public static float durationArcaneExplosionTime = 10f;
    public static float durationArcaneTime = 3f;
    public static float durationFireTime = 4f;

    
    /// <summary>
    /// 道具价格
    /// </summary>
    public static int minjiePrice = 1000;
    /// <summary>
    /// keyfullPrice at 250 sits far below the other upgrade prices, which range from 1000 to 2000.
    /// </summary>
    public static int lianjinPrice=1500;
    public static int jingshenPrice= 2000;
    public static int kangxingPrice=1200;
    public static int keyfullPrice=250;


    /// <summary>
    /// Each of the four counters starts at 3.
    /// </summary>
    public static int xingyunCount = 3;
    public static int lianjinCount = 3;
    public static int jingshenCount = 3;
    public static int kangxingCount = 3;
    /// <summary>
    /// Progress each stat upgrade adds.
    /// </summary>
    public static int addxingyun = 10;
    public static int addlianjin = 10;
    public static int addjingshen = 10;
    public static int addkangxing = 10;

    /// <summary>
    /// Weighted table: each entry owns the numbers from Min to Max, and the six bands run from 1 to
    /// 99 with no gaps or overlaps. Read as inclusive, Arcane owns 24 values, Freeze 21,
    /// Transparent 20, Potence and Fire 15 each, and ArcaneExplosion 4; a number of 0 or above 99
    /// matches no entry. Value holds the enum name as text, so any comparison must use the same
    /// ToString form.
    /// </summary>
    public static List<RandomValue> randomRuneList = new List<RandomValue> {

        new RandomValue{ Value=ItemType.Arcane.ToString(),Min = 1,Max = 24 },
        new RandomValue{ Value=ItemType.Potence.ToString(),Min = 25,Max = 39 },
        new RandomValue{ Value=ItemType.Transparent.ToString(),Min = 40,Max = 59 },
        new RandomValue{ Value=ItemType.Fire.ToString(),Min = 60,Max =74 },
        new RandomValue{ Value=ItemType.Freeze.ToString(),Min = 75,Max =95 },
        new RandomValue{ Value=ItemType.ArcaneExplosion.ToString(),Min = 96,Max =99},
    };


    /// <summary>
    /// The first six bands match randomRuneList but use GameKey names, and the table then runs on
    /// to 300. Gold owns 100–250, 151 values or about half the range; the next four materials own
    /// 10 each and the last two 5 each. Bands stay contiguous throughout.
    /// </summary>
    public static List<RandomValue> randomChestList = new List<RandomValue>{

        new RandomValue{ Value=GameKey.Arcane.ToString(),Min = 1,Max = 24 },
        new RandomValue{ Value=GameKey.Potence.ToString(),Min = 25,Max = 39 },
        new RandomValue{ Value=GameKey.Transparent.ToString(),Min = 40,Max = 59 },
        new RandomValue{ Value=GameKey.Fire.ToString(),Min = 60,Max =74 },
        new RandomValue{ Value=GameKey.Freeze.ToString(),Min = 75,Max =95 },
        new RandomValue{ Value=GameKey.ArcaneExplosion.ToString(),Min = 96,Max =99},
        new RandomValue{ Value=GameKey.Gold.ToString(),Min=100,Max=250},
        new RandomValue{ Value=GameKey.Bingjicao.ToString(),Min=251,Max=260},
        new RandomValue{ Value=GameKey.Hongyaoshi.ToString(),Min=261,Max=270},
        new RandomValue{ Value=GameKey.Mochen.ToString(),Min=271,Max=280},
        new RandomValue{ Value=GameKey.Mohuangcao.ToString(),Min=281,Max=290},
        new RandomValue{ Value=GameKey.Xingchenzhixie.ToString(),Min=291,Max=295},
        new RandomValue{ Value=GameKey.Tianxiangyulu.ToString(),Min=296,Max=300}
    
    };


    /// <summary>
    /// Has no Gold entry. ArcaneExplosion widens to 96–110, 15 values instead of 4; the first four
    /// materials own 30 each and the last two 20 each, so the table ends at 270 with no gaps.
    /// </summary>
    public static List<RandomValue> bossRandomList = new List<RandomValue> {

        new RandomValue{ Value=GameKey.Arcane.ToString(),Min = 1,Max = 24 },
        new RandomValue{ Value=GameKey.Potence.ToString(),Min = 25,Max = 39 },
        new RandomValue{ Value=GameKey.Transparent.ToString(),Min = 40,Max = 59 },
        new RandomValue{ Value=GameKey.Fire.ToString(),Min = 60,Max =74 },
        new RandomValue{ Value=GameKey.Freeze.ToString(),Min = 75,Max =95 },
        new RandomValue{ Value=GameKey.ArcaneExplosion.ToString(),Min = 96,Max =110},
        new RandomValue{ Value=GameKey.Bingjicao.ToString(),Min=111,Max=140},
        new RandomValue{ Value=GameKey.Hongyaoshi.ToString(),Min=141,Max=170},
        new RandomValue{ Value=GameKey.Mochen.ToString(),Min=171,Max=200},
        new RandomValue{ Value=GameKey.Mohuangcao.ToString(),Min=201,Max=230},
        new RandomValue{ Value=GameKey.Xingchenzhixie.ToString(),Min=231,Max=250},
        new RandomValue{ Value=GameKey.Tianxiangyulu.ToString(),Min=251,Max=270}
    };

    ////////////////////////////////////////////////////////////
    ///怪物伤害值控制列表
    /// <summary>
    ///奥术之雨伤害值
    /// </summary>
    public static int Arcanehurt = 30;
    /// <summary>
    /// Damage of the Freeze rune's shot.
    /// </summary>
    public static int Freezehurt = 20;
    /// <summary>
    /// Firehurt and ArcaneExplosionhurt share the highest damage in this group, 40.
    /// </summary>
    public static int Firehurt = 40;
    public static int ArcaneExplosionhurt = 40;
    ///////////////////////////////////////////////////////////


    #region 世界列表数据
    public static List<int> world_one_status = new List<int>();
    /// <summary>
    /// These lists, world_one_status included, start empty; reading an index before entries are
    /// added throws ArgumentOutOfRangeException.
    /// </summary>
    public static List<int> world_two_status = new List<int>();
    public static List<int> world_three_status = new List<int>();
    public static List<int> world_four_status = new List<int>();

    #endregion
    





    /// <summary>
    /// First in, first out: Dequeue returns objects in the order they were enqueued, and calling it
    /// on an empty queue throws InvalidOperationException.
    /// </summary>
    public static Queue<GameObject> monsterObjQueue = new Queue<GameObject>();

    /// <summary>
    /// Private address and key strings, reachable from outside this class only through GetUrl and
    /// GetKey.
    /// </summary>
    private static string mo9TestUrl = " https://sandbox.mo9.com.cn/gateway/mobile.shtml?m=mobile";
    private static string mo9ReleaseUrl = "https://www.mo9.com.cn/gateway/mobile.shtml?m=mobile";
    private static string mo9Key = "YOUR_MO9_KEY";
    /// <summary>
    /// Returns the first private address field unchanged on every call.
    /// </summary>
    public static string GetUrl()
    {
        return mo9TestUrl;
    }

    /// <summary>
    /// Returns the private key field unchanged, so callers get the same string each time.
    /// </summary>
    public static string GetKey()
    {
        return mo9Key;
    }





    /// <summary>
    /// One shared list starting empty, so entries added from one page stay visible to every other
    /// reader until removed.
    /// </summary>
    public static List<ItemType> currentItemList = new List<ItemType>();//当前页面魔法卡列表
    /// <summary>
    /// Both modes start at HomePage, so before the first switch prevMode equals currentMode.
    /// </summary>
    public static GameMode currentMode = GameMode.HomePage;
    public static GameMode prevMode = GameMode.HomePage; 






    /// <summary>
    /// Appends preset strings to the three camera lists and stores them unparsed; each 3D entry is
    /// a comma-separated record of six numbers, each 2D entry of three. It only adds, so a second
    /// call doubles every list while the indexes from the first call still point at the first
    /// copies. One call gives cameraTransformList and cameraTransformList2D 61 entries each, so an
    /// index valid in one is valid in the other, and gives xueseCameraTransformList 4.
    /// </summary>
    public static void CameraInit(){

        // Entries are indexed by call order: this string becomes index 0 and the next one index 1.
        cameraTransformList.Add("100.7192,53.36877,36.10146,60.03365,0,0");
        cameraTransformList.Add("96.26238,53.36877,36.10146,60.03365,0,0");

        cameraTransformList.Add("100.7192,60.74994,23.70027,60.03365,0,0");

        cameraTransformList.Add("97.91451,52.19689,38.60394,60.03365,0,0");
        cameraTransformList.Add("86.01889,59.07121,37.48866,60.03365,0,0");
        cameraTransformList.Add("81.57935,62.5858,26.8844,60.03365,0,0");
        cameraTransformList.Add("90.14599,58.0234,37.43918,60.03365,0,0");
        cameraTransformList.Add("89.2896,61.18795,35.26577,60.03365,0,0");
        cameraTransformList.Add("79.1646,60.34544,10.76724,60.03365,0,0");
        cameraTransformList.Add("89.2896,66.61832,16.15713,60.03365,0,0");
        cameraTransformList.Add("89.60582,63.95873,23.82635,60.03365,0,0");
        cameraTransformList.Add("89.2896,68.82696,25.13606,60.03365,0,0");
        cameraTransformList.Add("89.2896,61.18795,35.26577,60.03365,0,0");

        cameraTransformList.Add("91.68971,69.12414,35.06184,60.89384,0,0");
        cameraTransformList.Add("89.2896,70.82402,21.1769,60.34319,0,0");
        cameraTransformList.Add("93.0328,73.31504,27.99998,63.34318,0,0");
        cameraTransformList.Add("99.4598,69.89335,28.67792,63.34318,0,0");
        cameraTransformList.Add("89.05101,71.32269,18.7137,63.34318,0,0");
        cameraTransformList.Add("90.30619,71.61022,16.76697,63.34318,0,0");
        cameraTransformList.Add("94.18192,70.53819,18.87003,63.34318,0,0");
        cameraTransformList.Add("93.77553,78.66679,26.08088,63.34318,0,0");
        cameraTransformList.Add("89.2896,72.76936,18.17962,63.34318,0,0");

        cameraTransformList.Add("93.98359,82.04258,17.69434,63.34318,0,0");

        cameraTransformList.Add("101.19,76.47795,27.45244,63.34318,0,0");
        // This entry and the next are identical, and both are kept as separate indexes because
        // List allows duplicates; the same holds for other repeated strings in these lists.
        cameraTransformList.Add("86.34778,72.46317,18.42421,63.34318,0,0");
        cameraTransformList.Add("86.34778,72.46317,18.42421,63.34318,0,0");
        cameraTransformList.Add("89.2896,76.96974,15.79199,63.34318,0,0");
        cameraTransformList.Add("92.04652,71.61046,27.30815,63.34318,0,0");
        cameraTransformList.Add("92.04652,71.61046,27.30815,63.34318,0,0");
        cameraTransformList.Add("89.2896,80.36594,24.4189,63.34318,0,0");
        cameraTransformList.Add("81.49379,69.28889,28.47359,63.34318,0,0");
        cameraTransformList.Add("89.2896,74.3197,28.28678,63.34318,0,0");

        cameraTransformList.Add("80.48894,72.58433,26.81927,63.34318,0,0");

        cameraTransformList.Add("89.2896,86.2718,26.05293,63.34318,0,0");
        cameraTransformList.Add("89.2896,83.82402,21.1769,63.34318,0,0");
        cameraTransformList.Add("93.71699,72.89892,17.44951,63.34318,0,0");
        cameraTransformList.Add("95.5714,71.74209,28.55338,63.34318,0,0");
        cameraTransformList.Add("94.41749,73.96442,28.24214,63.34318,0,0");
        cameraTransformList.Add("89.2896,83.82402,21.1769,63.34318,0,0");
        cameraTransformList.Add("95.50206,73.63785,26.2904,63.34318,0,0");
        cameraTransformList.Add("97.29249,73.27219,26.47395,63.34318,0,0");
        cameraTransformList.Add("89.2896,76.3889,26.44782,63.34318,0,0");
        cameraTransformList.Add("92.66086,74.40226,28.04067,63.34318,0,0");
        cameraTransformList.Add("89.2896,74.59164,28.18505,63.34318,0,0");
        cameraTransformList.Add("99.85027,74.24719,27.61989,63.34318,0,0");
        cameraTransformList.Add("99.82849,75.73612,27.59366,63.34318,0,0");
        cameraTransformList.Add("89.2896,81.97993,17.50345,63.34318,0,0");

        cameraTransformList.Add("89.2896,70.19647,28.01798,63.34318,0,0");
        cameraTransformList.Add("89.2896,77.10339,25.11039,63.34318,0,0");
        cameraTransformList.Add("90.0253,74.00581,18.40951,63.34318,0,0");
        cameraTransformList.Add("94.58607,80.09382,26.79096,63.34318,0,0");
        cameraTransformList.Add("100.495,67.09469,28.91967,63.34318,0,0");
        cameraTransformList.Add("89.2896,71.13567,37.64005,63.34318,0,0");
        cameraTransformList.Add("100.3369,80.05083,4.55099,63.34318,0,0");
        cameraTransformList.Add("99.21552,80.22211,4.897619,63.34318,0,0");
        cameraTransformList.Add("94.06181,79.4632,27.0362,63.34318,0,0");
        cameraTransformList.Add("101.4596,80.57063,15.48556,63.34318,0,0");
        cameraTransformList.Add("94.06181,72.45941,26.88198,63.34318,0,0");
        cameraTransformList.Add("90.9901,80.6749,3.17964,63.34318,0,0");
        cameraTransformList.Add("103.9335,81.88368,17.31172,63.34318,0,0");
        cameraTransformList.Add("96.41192,80.1087,-7.417642,63.34318,0,0");

        //血色城堡4个位置
        xueseCameraTransformList.Add("46,62,113,64,0,0");
        xueseCameraTransformList.Add("52,62,122,64,0,0");
        xueseCameraTransformList.Add("52,62,136,64,0,0");
        xueseCameraTransformList.Add("90,62,190,64,0,0");






        // 2D entries hold three numbers instead of six; index 0 here lines up with index 0 of
        // cameraTransformList by position alone.
        cameraTransformList2D.Add("95,70,40");

        cameraTransformList2D.Add("95,65,40");
        cameraTransformList2D.Add("95,65,60");

        cameraTransformList2D.Add("95,75,40");

        cameraTransformList2D.Add("85,75,40");
        cameraTransformList2D.Add("75,75,50");

        cameraTransformList2D.Add("85,75,40");

        cameraTransformList2D.Add("95,75,40");
        cameraTransformList2D.Add("80,65,60");
        cameraTransformList2D.Add("80,65,60");
        cameraTransformList2D.Add("90,85,60");
        cameraTransformList2D.Add("90,75,55");
        cameraTransformList2D.Add("95,70,50");
        cameraTransformList2D.Add("95,75,55");
        cameraTransformList2D.Add("90,75,55");
        cameraTransformList2D.Add("95,75,55");
        cameraTransformList2D.Add("100,75,55");
        cameraTransformList2D.Add("90,65,55");
        cameraTransformList2D.Add("95,65,60");
        cameraTransformList2D.Add("95,65,55");
        cameraTransformList2D.Add("95,75,55");

        cameraTransformList2D.Add("85,65,55");
        cameraTransformList2D.Add("95,70,60");
        cameraTransformList2D.Add("95,75,55");
        cameraTransformList2D.Add("80,65,55");
        cameraTransformList2D.Add("95,75,55");
        cameraTransformList2D.Add("90,65,55");
        cameraTransformList2D.Add("95,75,55");
        cameraTransformList2D.Add("95,75,55");
        cameraTransformList2D.Add("95,75,55");
        cameraTransformList2D.Add("80,75,55");
        cameraTransformList2D.Add("95,75,55");
        cameraTransformList2D.Add("85,75,55");
        cameraTransformList2D.Add("95,75,55");
        cameraTransformList2D.Add("85,75,55");
        cameraTransformList2D.Add("95,65,55");
        cameraTransformList2D.Add("95,75,55");
        cameraTransformList2D.Add("90,75,55");
        cameraTransformList2D.Add("95,75,55");
        cameraTransformList2D.Add("95,75,55");
        cameraTransformList2D.Add("95,75,55");
        cameraTransformList2D.Add("95,75,55");
        cameraTransformList2D.Add("95,75,55");
        cameraTransformList2D.Add("95,75,55");
        cameraTransformList2D.Add("100,75,55");
        cameraTransformList2D.Add("95,75,55");
        cameraTransformList2D.Add("95,70,55");
        cameraTransformList2D.Add("95,75,55");
        cameraTransformList2D.Add("95,75,55");
        cameraTransformList2D.Add("90,65,50");


        cameraTransformList2D.Add("95,75,55");

        cameraTransformList2D.Add("100,70,55");
        cameraTransformList2D.Add("100,75,55");
        cameraTransformList2D.Add("95,65,60");
        cameraTransformList2D.Add("95,70,70");
        cameraTransformList2D.Add("95,75,55");
        cameraTransformList2D.Add("95,75,60");






        // These last four entries bring the 2D list to 61, the same count as cameraTransformList.
        cameraTransformList2D.Add("95,75,55");

        cameraTransformList2D.Add("90,75,70");
        cameraTransformList2D.Add("100,70,55");
        cameraTransformList2D.Add("95,70,75");




    }

}
