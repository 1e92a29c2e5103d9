/*
 * Persists a minesweeper game in two ways and restores one of them. SaveToStateObject copies the
 * record statistics, screen and game flags, timer values and every grid cell into the phone's
 * transient State dictionary under fixed string keys. Save writes a smaller set (board type,
 * counters, timer, map offset and cells) to a text file in isolated storage, one value per line,
 * and Load reads that file back in exactly the same order, rebuilding the grid size from gameType
 * before filling cells. PromptPurchase is an asynchronous message-box callback that may open the
 * Marketplace, and LeiGe is the per-cell record both paths store.
 */
using System;
using System.IO.IsolatedStorage;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using System.Windows;
using Microsoft.Phone.Shell;
using System.Text;

namespace NewMinesweeping
{
    /// <summary>
    /// 这是游戏的主类型
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// 对状态对象字典 State 保存所需的页面特定值
        /// </summary>
        /// <param name="currentGame">要保存状态的游戏</param>
        static void SaveToStateObject(Game1 currentGame)
        { 
            // 存储临时游戏状态

            PhoneApplicationService.Current.State.Add("chuJiFast", currentGame.chuJiFast);
            // Every value goes in through Add, so none of these keys may already be in State; a
            // second call without the dictionary being emptied first throws on the first duplicate
            // key.
            PhoneApplicationService.Current.State.Add("chuJiTime", currentGame.chuJiTime);
            PhoneApplicationService.Current.State.Add("chuJiPlayed", currentGame.chuJiPlayed);
            PhoneApplicationService.Current.State.Add("chuJiWon", currentGame.chuJiWon);
            PhoneApplicationService.Current.State.Add("zhongJiFast", currentGame.zhongJiFast);
            PhoneApplicationService.Current.State.Add("zhongJiTime", currentGame.zhongJiTime);
            PhoneApplicationService.Current.State.Add("zhongJiPlayed", currentGame.zhongJiPlayed);
            PhoneApplicationService.Current.State.Add("zhongJiwon", currentGame.zhongJiwon);
            PhoneApplicationService.Current.State.Add("gaoJiFast", currentGame.gaoJiFast);
            PhoneApplicationService.Current.State.Add("gaoJiTime", currentGame.gaoJiTime);
            PhoneApplicationService.Current.State.Add("gaoJiPlayed", currentGame.gaoJiPlayed);
            PhoneApplicationService.Current.State.Add("gaoJiWon", currentGame.gaoJiWon);
            PhoneApplicationService.Current.State.Add("easyFast", currentGame.easyFast);
            PhoneApplicationService.Current.State.Add("easyTime", currentGame.easyTime);
            PhoneApplicationService.Current.State.Add("easyPlayed", currentGame.easyPlayed);
            PhoneApplicationService.Current.State.Add("easyWon", currentGame.easyWon);
            PhoneApplicationService.Current.State.Add("normalFast", currentGame.normalFast);
            PhoneApplicationService.Current.State.Add("normalTime", currentGame.normalTime);
            PhoneApplicationService.Current.State.Add("normalPlayed", currentGame.normalPlayed);
            PhoneApplicationService.Current.State.Add("normalWon", currentGame.normalWon);
            PhoneApplicationService.Current.State.Add("difficultFast", currentGame.difficultFast);
            PhoneApplicationService.Current.State.Add("difficultTime", currentGame.difficultTime);
            PhoneApplicationService.Current.State.Add("difficultPlayed", currentGame.difficultPlayed);
            PhoneApplicationService.Current.State.Add("difficultWon", currentGame.difficultWon);
            // The three mode records store a high value and a time each, alongside the four-value
            // groups of the levels above.
            PhoneApplicationService.Current.State.Add("modl1High", currentGame.modl1High);
            PhoneApplicationService.Current.State.Add("modl1Time", currentGame.modl1Time);
            PhoneApplicationService.Current.State.Add("modl2High", currentGame.modl2High);
            PhoneApplicationService.Current.State.Add("modl2Time", currentGame.modl2Time);
            PhoneApplicationService.Current.State.Add("modl3High", currentGame.modl3High);
            PhoneApplicationService.Current.State.Add("modl3Time", currentGame.modl3Time);

             // Both the current and the zs-prefixed game and view types are kept, so the screen in
             // use can be restored as well as the board type.
             PhoneApplicationService.Current.State.Add("gameType", currentGame.gameType);
             PhoneApplicationService.Current.State.Add("gameViewType", currentGame.gameViewType);
            PhoneApplicationService.Current.State.Add("isBest", currentGame.isBest);
            PhoneApplicationService.Current.State.Add("zsGameType", currentGame.zsGameType);
            PhoneApplicationService.Current.State.Add("zsGameViewType", currentGame.zsGameViewType);

             PhoneApplicationService.Current.State.Add("meiBeiFangShu", currentGame.meiBeiFangShu);

             //以下为关于游戏时间的储存
            if (currentGame.isInGame)
                currentGame.gameTimeShu2 =  currentGame.gameTimeShu;
             // While a game is running, gameTimeShu2 is refreshed from the live gameTimeShu just
             // above, so both keys hold the current time; outside a game gameTimeShu2 keeps its
             // earlier value.
             PhoneApplicationService.Current.State.Add("gameTimeShu2",   currentGame.gameTimeShu2);
              PhoneApplicationService.Current.State.Add("gameTimeShu" , currentGame.gameTimeShu);
             PhoneApplicationService.Current.State.Add("mineShowShu" ,   currentGame.mineShowShu);

            // 储存必要的游戏状态变量
             PhoneApplicationService.Current.State.Add("isInGame",   currentGame.isInGame);
             PhoneApplicationService.Current.State.Add("isGameBegin",   currentGame.isGameBegin);
             PhoneApplicationService.Current.State.Add("isGameOver" ,   currentGame.isGameOver);
             PhoneApplicationService.Current.State.Add("isClear" ,   currentGame.isClear);
             PhoneApplicationService.Current.State.Add("isSettingTrue",   currentGame.isSettingTrue);
             PhoneApplicationService.Current.State.Add("isHelp" ,   currentGame.isHelp);
             PhoneApplicationService.Current.State.Add("isRecordShow" , currentGame.isRecordShow);
             PhoneApplicationService.Current.State.Add("isSetting",   currentGame.isSetting);

            // The Vector2 is split into two float keys, matching how Save and Load handle X and Y
            // separately.
            PhoneApplicationService.Current.State.Add("mapZuoBiaox",   currentGame.mapZuoBiao.X);
            PhoneApplicationService.Current.State.Add("mapZuoBiaoy",   currentGame.mapZuoBiao.Y);
            PhoneApplicationService.Current.State.Add("guanShu" ,currentGame.guanShu);

             PhoneApplicationService.Current.State.Add("zongFeng",   currentGame.zongFeng);

            //储存地雷区数组

            for (int i = 0; i < currentGame.leiGeLieShu;i++ )
                for (int j = 0; j < currentGame.leiGeHanShu;j++ )
                {
                    // Keys are built from the indices, for example i=2, j=5 gives
                    // "leiGes[2,5].isBeiFang"; a 9 by 9 board adds 81 cells times 3 = 243 entries.
                    PhoneApplicationService.Current.State.Add(new StringBuilder().AppendFormat("leiGes[{0},{1}].isBeiFang",i,j).ToString(), currentGame.leiGes[i,j].isBeiFang);
                    PhoneApplicationService.Current.State.Add(new StringBuilder().AppendFormat("leiGes[{0},{1}].isBeiXunHuan",i,j).ToString(), currentGame.leiGes[i,j].isBeiXunHuan);
                    PhoneApplicationService.Current.State.Add(new StringBuilder().AppendFormat("leiGes[{0},{1}].leiShu",i,j).ToString(), currentGame.leiGes[i,j].leiShu);
                }
        }

        /// <summary>
        /// 保存当前游戏
        /// </summary>
        void Save()
        {
            // Any exception from storage access, file creation or writing lands in the catch below
            // and only shows a message.
            try
            {
                using (IsolatedStorageFile isolatedStorageFile = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    // The old save is removed first so CreateFile starts an empty file.
                    if (isolatedStorageFile.FileExists(saveFileName))
                    {
                        isolatedStorageFile.DeleteFile(saveFileName);
                    }

                    using (IsolatedStorageFileStream fileStream = isolatedStorageFile.CreateFile(saveFileName))
                    using (StreamWriter saveFile = new StreamWriter(fileStream))
                    {
                        // Line order is a format shared with Load: gameType, meiBeiFangShu,
                        // gameTimeShu2, mineShowShu, isGameBegin, X, Y, guanShu, zongFeng, then
                        // three lines per cell; changing one side without the other breaks
                        // loading.
                        saveFile.WriteLine(gameType);

                        saveFile.WriteLine(meiBeiFangShu);

                        // The file stores gameTimeShu2, not the live gameTimeShu, so it holds
                        // whatever value was last copied into it.
                        saveFile.WriteLine(gameTimeShu2);

                        saveFile.WriteLine(mineShowShu);


                        saveFile.WriteLine(isGameBegin);

                        saveFile.WriteLine(mapZuoBiao.X);
                        saveFile.WriteLine(mapZuoBiao.Y);
                        saveFile.WriteLine(guanShu);
                        saveFile.WriteLine(zongFeng);
                      
                        // Cells are written with the first index over leiGeLieShu and the second
                        // over leiGeHanShu, giving 9 header lines plus 3 per cell; a 16 by 30
                        // board writes 9 + 1440 = 1449 lines.
                        for (int i = 0; i < leiGeLieShu; i++)
                            for (int j = 0; j < leiGeHanShu; j++)
                            {
                                saveFile.WriteLine(leiGes[i, j].isBeiFang);
                                saveFile.WriteLine(leiGes[i, j].isBeiXunHuan);
                                saveFile.WriteLine(leiGes[i, j].leiShu);
                            }  
                        // Close flushes the writer's buffered text to the file before the
                        // confirmation is shown.
                        saveFile.Close();
                        MessageBox.Show("The save is complete");
                    }
                }
            }
            catch
            {
                MessageBox.Show("Failed to save");
            }
        }


        /// <summary>
        /// 载入保存的游戏
        /// </summary>
        void Load()
        {
            try
            {
                using (IsolatedStorageFile isolatedStorageFile = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    // With no save file nothing in the game changes; only the message below is
                    // shown.
                    if (isolatedStorageFile.FileExists(saveFileName))
                    {
                        using (IsolatedStorageFileStream fileStream = isolatedStorageFile.OpenFile(saveFileName, FileMode.Open))
                        using (StreamReader loadFile = new StreamReader(fileStream))
                        {  gameType = int.Parse(loadFile.ReadLine());
                        // gameType decides the grid size and mine count because the file holds no
                        // dimensions; for example type 5 gives a 13 by 13 grid with 49 mines, so
                        // 169 cells and 507 cell lines follow the header. A value outside 1 to 9
                        // leaves the previous dimensions in place.
                        switch (gameType)
                        {
                            case 1: leiGeHanShu = 9; leiGeLieShu = 9; mineShu = 10; isNewGameType = false; break;
                            case 2: leiGeHanShu = 16; leiGeLieShu = 16; mineShu = 40; isNewGameType = false; break;
                            case 3: leiGeHanShu = 16; leiGeLieShu = 30; mineShu = 99; isNewGameType = false; break;
                            case 4: leiGeHanShu = 16; leiGeLieShu = 30; mineShu = 99; isNewGameType = true; break;
                            case 5: leiGeHanShu = 13; leiGeLieShu = 13; mineShu = 49; isNewGameType = true; break;
                            case 6: leiGeHanShu = 22; leiGeLieShu = 22; mineShu = 135; isNewGameType = true; break;
                            case 7: leiGeHanShu = 8; leiGeLieShu = 8; mineShu = 8; isNewGameType = false; break;
                            case 8: leiGeHanShu = 16; leiGeLieShu = 30; mineShu = 99; isNewGameType = true; break;
                            case 9: leiGeHanShu = 22; leiGeLieShu = 22; mineShu = 120; isNewGameType = true; break;
                        }

                        meiBeiFangShu = int.Parse(loadFile.ReadLine());

                        // This is the stored timer value, and newGameTime is set to the moment of
                        // loading.
                        gameTimeShu2 = float.Parse(loadFile.ReadLine());
                        newGameTime = DateTime.Now;
                        
                        // The grid is allocated only after the switch has set its dimensions, and
                        // JiShuanDiTuDianWeiJianGe is then called with the new sizes in place.
                        leiGes = new LeiGe[leiGeLieShu, leiGeHanShu];
                        JiShuanDiTuDianWeiJianGe();

                        // Reads continue in the order Save wrote them; the grid allocation in
                        // between reads nothing from the file.
                        mineShowShu = int.Parse(loadFile.ReadLine());

                        isGameBegin = bool.Parse(loadFile.ReadLine());

                        mapZuoBiao.X = float.Parse(loadFile.ReadLine());
                        mapZuoBiao.Y = float.Parse(loadFile.ReadLine());

                        guanShu = int.Parse(loadFile.ReadLine());

                        zongFeng = int.Parse(loadFile.ReadLine());

                        // Loading always puts the game in play with the win, help and record
                        // overlays cleared.
                        isInGame = true;
                        isWinTrue = false;
                        isHelp = false;
                        isRecordShow = false;


                        for (int i = 0; i < leiGeLieShu; i++)
                            for (int j = 0; j < leiGeHanShu; j++)
                            {
                                // A new array holds only null references, so each cell object is
                                // created before its three values are read.
                                leiGes[i, j] = new LeiGe();
                                // If the file ends early, ReadLine returns null and Parse throws,
                                // landing in the catch; fields assigned before that point keep
                                // their new values.
                                leiGes[i, j].isBeiFang = int.Parse(loadFile.ReadLine());
                                leiGes[i, j].isBeiXunHuan = bool.Parse(loadFile.ReadLine());
                                leiGes[i, j].leiShu = int.Parse(loadFile.ReadLine());
                            }
               
                    }
               
                    }
                    else
                    {
                        MessageBox.Show("The archive does not exist");     
                    }
                }          
                
            }
            catch
            {
                MessageBox.Show("Failed to load");
            }
        }




        /// <summary>
        /// 提示购买
        /// </summary>
        void PromptPurchase(IAsyncResult ar)
        {
            // EndShowMessageBox returns the index of the button pressed, or null when the box was
            // dismissed without a choice.
            int? result = Guide.EndShowMessageBox(ar);
            if (result != null && result == 0)
            {
                // Only the first button (index 0) opens the Marketplace, for player one.
                Guide.ShowMarketplace(PlayerIndex.One);
            }
        }
    }

    /// <summary>
    /// Per-cell record of the grid; Save and Load store its properties per cell in the order
    /// isBeiFang, isBeiXunHuan, leiShu.
    /// </summary>
    internal class LeiGe
    {
        /// <summary>
        /// Held as an int rather than a bool, and parsed with int.Parse on load.
        /// </summary>
        public int isBeiFang
        {
            get;
            set;
        }
        public int leiShu
        {
            get;
            set;
        }
        public bool isBeiXunHuan
        {
            get;
            set;
        }
    }
}
