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
        /// <param name="abc">要保存状态的游戏</param>
        static void SaveToStateObject(Game1 abc)
        { 
            // 存储临时游戏状态

            //方式一
            PhoneApplicationService.Current.State.Add("chuJiFast", abc.chuJiFast);
            PhoneApplicationService.Current.State.Add("chuJiTime", abc.chuJiTime);
            PhoneApplicationService.Current.State.Add("chuJiPlayed", abc.chuJiPlayed);
            PhoneApplicationService.Current.State.Add("chuJiWon", abc.chuJiWon);
            PhoneApplicationService.Current.State.Add("zhongJiFast", abc.zhongJiFast);
            PhoneApplicationService.Current.State.Add("zhongJiTime", abc.zhongJiTime);
            PhoneApplicationService.Current.State.Add("zhongJiPlayed", abc.zhongJiPlayed);
            PhoneApplicationService.Current.State.Add("zhongJiwon", abc.zhongJiwon);
            PhoneApplicationService.Current.State.Add("gaoJiFast", abc.gaoJiFast);
            PhoneApplicationService.Current.State.Add("gaoJiTime", abc.gaoJiTime);
            PhoneApplicationService.Current.State.Add("gaoJiPlayed", abc.gaoJiPlayed);
            PhoneApplicationService.Current.State.Add("gaoJiWon", abc.gaoJiWon);
            PhoneApplicationService.Current.State.Add("easyFast", abc.easyFast);
            PhoneApplicationService.Current.State.Add("easyTime", abc.easyTime);
            PhoneApplicationService.Current.State.Add("easyPlayed", abc.easyPlayed);
            PhoneApplicationService.Current.State.Add("easyWon", abc.easyWon);
            PhoneApplicationService.Current.State.Add("normalFast", abc.normalFast);
            PhoneApplicationService.Current.State.Add("normalTime", abc.normalTime);
            PhoneApplicationService.Current.State.Add("normalPlayed", abc.normalPlayed);
            PhoneApplicationService.Current.State.Add("normalWon", abc.normalWon);
            PhoneApplicationService.Current.State.Add("difficultFast", abc.difficultFast);
            PhoneApplicationService.Current.State.Add("difficultTime", abc.difficultTime);
            PhoneApplicationService.Current.State.Add("difficultPlayed", abc.difficultPlayed);
            PhoneApplicationService.Current.State.Add("difficultWon", abc.difficultWon);
            PhoneApplicationService.Current.State.Add("modl1High", abc.modl1High);
            PhoneApplicationService.Current.State.Add("modl1Time", abc.modl1Time);
            PhoneApplicationService.Current.State.Add("modl2High", abc.modl2High);
            PhoneApplicationService.Current.State.Add("modl2Time", abc.modl2Time);
            PhoneApplicationService.Current.State.Add("modl3High", abc.modl3High);
            PhoneApplicationService.Current.State.Add("modl3Time", abc.modl3Time);

             PhoneApplicationService.Current.State.Add("gameType", abc.gameType);
             PhoneApplicationService.Current.State.Add("gameViewType", abc.gameViewType);
            PhoneApplicationService.Current.State.Add("isBest", abc.isBest);
            PhoneApplicationService.Current.State.Add("zsGameType", abc.zsGameType);
            PhoneApplicationService.Current.State.Add("zsGameViewType", abc.zsGameViewType);

             PhoneApplicationService.Current.State.Add("meiBeiFangShu", abc.meiBeiFangShu);

             //以下为关于游戏时间的储存
            if (abc.isInGame)
                abc.gameTimeShu2 =  abc.gameTimeShu;
             PhoneApplicationService.Current.State.Add("gameTimeShu2",   abc.gameTimeShu2);
              PhoneApplicationService.Current.State.Add("gameTimeShu" , abc.gameTimeShu);
             PhoneApplicationService.Current.State.Add("mineShowShu" ,   abc.mineShowShu);

            // 储存必要的游戏状态变量
             PhoneApplicationService.Current.State.Add("isInGame",   abc.isInGame);
             PhoneApplicationService.Current.State.Add("isGameBegin",   abc.isGameBegin);
             PhoneApplicationService.Current.State.Add("isGameOver" ,   abc.isGameOver);
             PhoneApplicationService.Current.State.Add("isClear" ,   abc.isClear);
             PhoneApplicationService.Current.State.Add("isSettingTrue",   abc.isSettingTrue);
             PhoneApplicationService.Current.State.Add("isHelp" ,   abc.isHelp);
             PhoneApplicationService.Current.State.Add("isRecordShow" , abc.isRecordShow);
             PhoneApplicationService.Current.State.Add("isSetting",   abc.isSetting);

            PhoneApplicationService.Current.State.Add("mapZuoBiaox",   abc.mapZuoBiao.X);
            PhoneApplicationService.Current.State.Add("mapZuoBiaoy",   abc.mapZuoBiao.Y);
            PhoneApplicationService.Current.State.Add("guanShu" ,abc.guanShu);

             PhoneApplicationService.Current.State.Add("zongFeng",   abc.zongFeng);

            //储存地雷区数组

            for (int i = 0; i < abc.leiGeLieShu;i++ )
                for (int j = 0; j < abc.leiGeHanShu;j++ )
                {
                    PhoneApplicationService.Current.State.Add(new StringBuilder().AppendFormat("leiGes[{0},{1}].isBeiFang",i,j).ToString(), abc.leiGes[i,j].isBeiFang);
                    PhoneApplicationService.Current.State.Add(new StringBuilder().AppendFormat("leiGes[{0},{1}].isBeiXunHuan",i,j).ToString(), abc.leiGes[i,j].isBeiXunHuan);
                    PhoneApplicationService.Current.State.Add(new StringBuilder().AppendFormat("leiGes[{0},{1}].leiShu",i,j).ToString(), abc.leiGes[i,j].leiShu);
                }
        }

        /// <summary>
        /// 保存当前游戏
        /// </summary>
        void Save()
        {
            try
            {
                using (IsolatedStorageFile isolatedStorageFile = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    if (isolatedStorageFile.FileExists(saveFileName))
                    {
                        isolatedStorageFile.DeleteFile(saveFileName);
                    }

                    using (IsolatedStorageFileStream fileStream = isolatedStorageFile.CreateFile(saveFileName))
                    using (StreamWriter saveFile = new StreamWriter(fileStream))
                    {
                        saveFile.WriteLine(gameType);

                        saveFile.WriteLine(meiBeiFangShu);

                        saveFile.WriteLine(gameTimeShu2);

                        saveFile.WriteLine(mineShowShu);


                        saveFile.WriteLine(isGameBegin);

                        saveFile.WriteLine(mapZuoBiao.X);
                        saveFile.WriteLine(mapZuoBiao.Y);
                        saveFile.WriteLine(guanShu);
                        saveFile.WriteLine(zongFeng);
                      
                        for (int i = 0; i < leiGeLieShu; i++)
                            for (int j = 0; j < leiGeHanShu; j++)
                            {
                                saveFile.WriteLine(leiGes[i, j].isBeiFang);
                                saveFile.WriteLine(leiGes[i, j].isBeiXunHuan);
                                saveFile.WriteLine(leiGes[i, j].leiShu);
                            }  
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
                    if (isolatedStorageFile.FileExists(saveFileName))
                    {
                        using (IsolatedStorageFileStream fileStream = isolatedStorageFile.OpenFile(saveFileName, FileMode.Open))
                        using (StreamReader loadFile = new StreamReader(fileStream))
                        {  gameType = int.Parse(loadFile.ReadLine());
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

                        gameTimeShu2 = float.Parse(loadFile.ReadLine());
                        newGameTime = DateTime.Now;
                        
                        leiGes = new LeiGe[leiGeLieShu, leiGeHanShu];
                        JiShuanDiTuDianWeiJianGe();

                        mineShowShu = int.Parse(loadFile.ReadLine());

                        isGameBegin = bool.Parse(loadFile.ReadLine());

                        mapZuoBiao.X = float.Parse(loadFile.ReadLine());
                        mapZuoBiao.Y = float.Parse(loadFile.ReadLine());

                        guanShu = int.Parse(loadFile.ReadLine());

                        zongFeng = int.Parse(loadFile.ReadLine());

                        isInGame = true;
                        isWinTrue = false;
                        isHelp = false;
                        isRecordShow = false;


                        for (int i = 0; i < leiGeLieShu; i++)
                            for (int j = 0; j < leiGeHanShu; j++)
                            {
                                leiGes[i, j] = new LeiGe();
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
            int? result = Guide.EndShowMessageBox(ar);
            if (result != null && result == 0)
            {
                Guide.ShowMarketplace(PlayerIndex.One);
            }
        }
    }

    internal class LeiGe
    {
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
