/*
 * Game1 is the XNA game class for a landscape phone minesweeper. The constructor fixes the screen
 * size and frame rate and subscribes to the phone lifecycle events, which save or reload game
 * state. Launch and close are skipped in trial mode; deactivate and activate are not. Initialize
 * enables touch gestures before base.Initialize, which in XNA leads into LoadContent. LoadContent
 * loads images and turns gameType into grid size and mine count. It then either advances the level
 * counter or resets the run, resets the screen flags and allocates a fully populated leiGes grid.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Microsoft.Phone.Shell;
using System.Windows;
using System.IO.IsolatedStorage;

namespace NewMinesweeping
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        string fileName = "setting.dat";
        string saveFileName = "save.dat";

        Texture2D geZi1;
        Texture2D diTu;//地图的部分,的背景
        Texture2D mine0;
        Texture2D zhuangTai;
        Texture2D backGround;

        SpriteFont gameFont;
        SpriteFont settingFont;

        LeiGe[,] leiGes;//这个是我把地图分成几个区域,并保存的区域的数据


        Vector2 mapZuoBiao;//地图的位置

        Vector2 diTuDianWeiZuoShangDian;//点分离的左上角坐标
        Vector2 diTuDingWeiYouXiaDian;//点分离的右下角坐标

        Texture2D youLeiTu;

        Texture2D mine1;//地雷周围有没有雷的标准图
        Texture2D mine2;
        Texture2D mine3;
        Texture2D mine4;
        Texture2D mine5;
        Texture2D mine6;
        Texture2D mine7;
        Texture2D mine8;
        Texture2D mine;

        Texture2D coverTu;
        Texture2D whiteTu;
        Texture2D isMineTu;
        Texture2D isClearTu;
        Texture2D helpTu;
        Texture2D settingsTu;
        Texture2D gameTimeTu;
        Texture2D cover2Tu;
        Texture2D gameViewTypeTu1;
        Texture2D gameViewTypeTu2;
        Texture2D helpJieMingTu;

        int leiGeHanShu;//类列数
        int leiGeLieShu;//类行数

        
        int diTuDianWeiJianGe;//这个是保存贴图怎么分开的

        DateTime newGameTime = new DateTime();//这个是保存点开始游戏的时间的
        DateTime switchTime;

        bool isInGame;//是否进入游戏
        bool isGameBegin;//游戏开始了
        bool isGameOver;//游戏结束了
        bool isHelp;//是否显示开始的解释
        bool isSetting;//是否点击了设置

        bool isWinTrue;//是否进入了下一关
        bool isClear;//是否进入了清屏状态
        bool isSettingTrue;//是否进入了设置界面
        bool isSettingView;

        bool isNewGameType;//是否进入了新的游戏模式
        bool isBest;//是否进入了创造纪录
        bool isRecordShow;//是否显示了
        bool isSwitch;//在游戏中是不是可以转换游戏模式和视图
        float gameTimeShu;//游戏时间
        float gameTimeShu2;//开始游戏之前的时间暂存

        int mineShu;//雷的数量
        int mineShowShu;//画面上的雷数量
        int gameType;//游戏类型
        int gameViewType;//游戏视图类型
        int zsGameType;//暂时的游戏类型
        int zsGameViewType;//暂时的游戏视图类型
        /// <summary>
        /// Total cell count of the grid, set in LoadContent as leiGeHanShu times leiGeLieShu.
        /// </summary>
        int meiBeiFangShu;
        /// <summary>
        /// Increases only when a won game of type 7, 8 or 9 is reloaded; any other load resets it
        /// to 0.
        /// </summary>
        int guanShu;//记录关数
        int zongFeng;//记录玩的点数

        /// <summary>
        /// Each difficulty's best time starts at 999, paired with a DateTime that starts at the
        /// current time.
        /// </summary>
        float chuJiFast = 999;//记录初级最快时间
        DateTime chuJiTime = DateTime.Now;//记录初级达到最快时间的数据
        float zhongJiFast = 999;
        DateTime zhongJiTime = DateTime.Now;
        float gaoJiFast = 999;
        DateTime gaoJiTime = DateTime.Now;
        float easyFast = 999;
        DateTime easyTime = DateTime.Now;
        float normalFast = 999;
        DateTime normalTime = DateTime.Now;
        float difficultFast = 999;
        DateTime difficultTime = DateTime.Now;
        DateTime modl1Time = DateTime.Now;
        DateTime modl2Time = DateTime.Now;
        DateTime modl3Time = DateTime.Now;
        

        /// <summary>
        /// Played, won and high-score counters, one set per difficulty or mode.
        /// </summary>
        int chuJiPlayed;
        int chuJiWon;
        int zhongJiPlayed;
        int zhongJiwon;
        int gaoJiPlayed;
        int gaoJiWon;
        int easyPlayed;
        int easyWon;
        int normalPlayed;
        int normalWon;
        int difficultPlayed;
        int difficultWon;
        int modl1High;
        int modl2High;
        int modl3High;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            graphics.PreferredBackBufferHeight = 480;
            graphics.PreferredBackBufferWidth = 800;
            // Only the two landscape orientations are allowed, which matches the 800 by 480 back
            // buffer.
            graphics.SupportedOrientations = DisplayOrientation.LandscapeLeft |
                                            DisplayOrientation.LandscapeRight;
            InitializePhoneServices();

            // 333333 ticks is about 33.3 ms, so Update runs at roughly 30 frames per second.
            TargetElapsedTime = TimeSpan.FromTicks(333333);
            // While the game is inactive, the game loop sleeps one second between ticks.
            InactiveSleepTime = TimeSpan.FromSeconds(1);

        }

       

        private void InitializePhoneServices()
        {

            // These handlers run on phone lifecycle events, so the save and reload calls below
            // happen outside the normal Update loop.
            PhoneApplicationService.Current.Activated += GameActivated;
            PhoneApplicationService.Current.Deactivated += GameDeactivated;
            PhoneApplicationService.Current.Closing += GameClosing;
            PhoneApplicationService.Current.Launching += GameLaunching;
        }
        private void GameLaunching(object sender, LaunchingEventArgs e)
        {
            // In trial mode a fresh launch does not restore earlier state.
            if (Guide.IsTrialMode)
                return;


            // Passing false separates a fresh launch from a return from deactivation, which passes
            // true.
            ReloadLastGameState(false);

        }

        private void GameClosing(object sender, ClosingEventArgs e)
        {
            if (Guide.IsTrialMode)
                return;

            // The mirror of GameLaunching: in trial mode nothing is saved on close, and a full
            // version saves with false.
            SaveActiveGameState(false);
        }

        void GameDeactivated(object sender, DeactivatedEventArgs e)
        {
            // Deactivation saves even in trial mode, so a trial game can be restored on
            // reactivation.
            SaveActiveGameState(true);


        }

        void GameActivated(object sender, ActivatedEventArgs e)
        {
            ReloadLastGameState(true);

        }

        





        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // Tap, hold and free-drag are the only gestures the touch panel will report to the
            // game.
            TouchPanel.EnabledGestures = GestureType.Tap |
                                         GestureType.Hold |
                                         GestureType.FreeDrag;

            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            

            isBest = false;
            // A gameType of 0 means nothing has set it yet, so it falls back to type 1 (9 by 9, 10
            // mines).
            if (gameType == 0)
            {
                gameType = 1;
            }

            // An unset view type falls back to 2.
            if (gameViewType == 0)
            {
                gameViewType = 2;
            }

            // The zs copies begin equal to the live settings, so a settings screen can change them
            // without touching the current game.
            zsGameType = gameType;
            zsGameViewType = gameViewType;
            
            LoadImage();


            // Each gameType maps to a grid size, a mine count and the isNewGameType flag. For
            // example, type 2 gives 16 by 16 with 40 mines, and types 3, 4 and 8 share 16 by 30
            // with 99 mines. A value outside 1 to 9 matches no case and leaves the earlier values
            // in place.
            switch (gameType)
            {
                case 1:
                    leiGeHanShu = 9;
                    leiGeLieShu = 9;
                    mineShu = 10;
                    isNewGameType = false;
                    break;
                case 2:
                    leiGeHanShu = 16;
                    leiGeLieShu = 16;
                    mineShu = 40;
                    isNewGameType = false;
                    break;
                case 3:
                    leiGeHanShu = 16;
                    leiGeLieShu = 30;
                    mineShu = 99;
                    isNewGameType = false;
                    break;
                case 4:
                    leiGeHanShu = 16;
                    leiGeLieShu = 30;
                    mineShu = 99;
                    isNewGameType = true;
                    break;
                case 5:
                    leiGeHanShu = 13;
                    leiGeLieShu = 13;
                    mineShu = 49;
                    isNewGameType = true;
                    break;
                case 6:
                    leiGeHanShu = 22;
                    leiGeLieShu = 22;
                    mineShu = 135;
                    isNewGameType = true;
                    break;
                case 7:
                    leiGeHanShu = 8;
                    leiGeLieShu = 8;
                    mineShu = 8;
                    isNewGameType = false;
                    break;
                case 8:
                    leiGeHanShu = 16;
                    leiGeLieShu = 30;
                    mineShu = 99;
                    isNewGameType = true;
                    break;
                case 9:
                    leiGeHanShu = 22;
                    leiGeLieShu = 22;
                    mineShu = 120;
                    isNewGameType = true;
                    break;
            }

            // The product gives the cell count; for example, type 6 gives 22 * 22 = 484.
            meiBeiFangShu = leiGeHanShu * leiGeLieShu;
            // A win in type 7, 8 or 9 carries the run over to the next level. Types 7 and 8 keep
            // the running time, while type 9 restarts the clock for each level.
            if (isWinTrue && (gameType == 7 || gameType == 8 || gameType == 9))
            {
                guanShu ++;
                if (gameType == 9)
                {
                    gameTimeShu = 0;
                }
            }
            else
            {
                // Any other load starts a new run, so the level, points and time all go back to
                // zero.
                isWinTrue = false;
                guanShu = 0;
                zongFeng = 0;
                gameTimeShu = 0;
            }
            // The time at the start of this game is kept, so it can be restored or compared later.
            gameTimeShu2 = gameTimeShu;
            mineShowShu = mineShu;


            // The first index runs over leiGeLieShu and the second over leiGeHanShu, so type 3
            // allocates a 30 by 16 array.
            leiGes = new LeiGe[leiGeLieShu, leiGeHanShu];

            // The flags are reset so the game starts on the board: not yet begun, not over, and
            // with no help, record or settings screen shown.
            isInGame = true;
            isGameBegin = false;
            isGameOver = false;
            isClear = true;
            isSettingTrue = false;
            isHelp = false;
            isRecordShow = false;
            isSetting = false;
            isSwitch = true;

            // Called after the grid size is set, because it may depend on leiGeHanShu and
            // leiGeLieShu.
            JiShuanDiTuDianWeiJianGe();

            mapZuoBiao = new Vector2(0, 0);
            // Every cell gets a fresh LeiGe with isBeiFang 0 and isBeiXunHuan false, so no cell is
            // left null and no state survives from the previous grid.
            for (int i = 0; i < leiGeLieShu; i++)//之前示例都是行数列数,这里是列数行数,保存方便
            {
                for (int j = 0; j < leiGeHanShu; j++)
                {
                    leiGes[i, j] = new LeiGe();
                    leiGes[i, j].isBeiFang = 0;
                    leiGes[i, j].isBeiXunHuan = false;
                }
            }

            
        }

       

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

      


        
    }
}
