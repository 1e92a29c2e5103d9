/*
 * Restores the game's records, mode, timers, map offset and every board cell from the phone's
 * transient application state, and saves either to that state or to an isolated storage file.
 * LoadFromStateObject reads each value by a fixed string key, parses its ToString() text and
 * removes the key at once, so the saved state can be consumed only once. Grid size and mine count
 * come from a switch on gameType and must be set before leiGes is allocated and filled, so the
 * order of steps in the load matters. SaveActiveGameState picks the target: the state dictionary
 * when tombstoning, otherwise a file of the records and the current mode only.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Resources;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Phone;
using Microsoft.Xna.Framework.Input;
using Microsoft.Phone.Shell;
using System.Windows.Resources;
using System.Text;

namespace NewMinesweeping
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// 从State载入数据
        /// </summary>
        private bool LoadFromStateObject()
        {
            // Each value is turned back into a string and parsed, so float and DateTime text go
            // through the current culture both ways. A missing key or text that does not parse
            // throws, and keys already removed stay removed.
            chuJiFast = float.Parse(PhoneApplicationService.Current.State["chuJiFast"].ToString());
            PhoneApplicationService.Current.State.Remove("chuJiFast");
            chuJiTime = DateTime.Parse(PhoneApplicationService.Current.State["chuJiTime"].ToString());
            PhoneApplicationService.Current.State.Remove("chuJiTime");
            chuJiPlayed = int.Parse(PhoneApplicationService.Current.State["chuJiPlayed"].ToString());
            PhoneApplicationService.Current.State.Remove("chuJiPlayed");
            chuJiWon = int.Parse(PhoneApplicationService.Current.State["chuJiWon"].ToString());
            PhoneApplicationService.Current.State.Remove("chuJiWon");
            zhongJiFast = float.Parse(PhoneApplicationService.Current.State["zhongJiFast"].ToString());
            PhoneApplicationService.Current.State.Remove("zhongJiFast");
            zhongJiTime = DateTime.Parse(PhoneApplicationService.Current.State["zhongJiTime"].ToString());
            PhoneApplicationService.Current.State.Remove("zhongJiTime");
            zhongJiPlayed = int.Parse(PhoneApplicationService.Current.State["zhongJiPlayed"].ToString());
            PhoneApplicationService.Current.State.Remove("zhongJiPlayed");
            zhongJiwon = int.Parse(PhoneApplicationService.Current.State["zhongJiwon"].ToString());
            PhoneApplicationService.Current.State.Remove("zhongJiwon");
            gaoJiFast = float.Parse(PhoneApplicationService.Current.State["gaoJiFast"].ToString());
            PhoneApplicationService.Current.State.Remove("gaoJiFast");
            gaoJiTime = DateTime.Parse(PhoneApplicationService.Current.State["gaoJiTime"].ToString());
            PhoneApplicationService.Current.State.Remove("gaoJiTime");
            gaoJiPlayed = int.Parse(PhoneApplicationService.Current.State["gaoJiPlayed"].ToString());
            PhoneApplicationService.Current.State.Remove("gaoJiPlayed");
            gaoJiWon = int.Parse(PhoneApplicationService.Current.State["gaoJiWon"].ToString());
            PhoneApplicationService.Current.State.Remove("gaoJiWon");
            // After the three chuJi/zhongJi/gaoJi groups come three more groups with the same four
            // fields: fastest time, its date, games played and games won. Then come three pairs of
            // high score and date for modl1 to modl3.
            easyFast = float.Parse(PhoneApplicationService.Current.State["easyFast"].ToString());
            PhoneApplicationService.Current.State.Remove("easyFast");
            easyTime = DateTime.Parse(PhoneApplicationService.Current.State["easyTime"].ToString());
            PhoneApplicationService.Current.State.Remove("easyTime");
            easyPlayed = int.Parse(PhoneApplicationService.Current.State["easyPlayed"].ToString());
            PhoneApplicationService.Current.State.Remove("easyPlayed");
            easyWon = int.Parse(PhoneApplicationService.Current.State["easyWon"].ToString());
            PhoneApplicationService.Current.State.Remove("easyWon");
            normalFast = float.Parse(PhoneApplicationService.Current.State["normalFast"].ToString());
            PhoneApplicationService.Current.State.Remove("normalFast");
            normalTime = DateTime.Parse(PhoneApplicationService.Current.State["normalTime"].ToString());
            PhoneApplicationService.Current.State.Remove("normalTime");
            normalPlayed = int.Parse(PhoneApplicationService.Current.State["normalPlayed"].ToString());
            PhoneApplicationService.Current.State.Remove("normalPlayed");
            normalWon = int.Parse(PhoneApplicationService.Current.State["normalWon"].ToString());
            PhoneApplicationService.Current.State.Remove("normalWon");
            difficultFast = float.Parse(PhoneApplicationService.Current.State["difficultFast"].ToString());
            PhoneApplicationService.Current.State.Remove("difficultFast");
            difficultTime = DateTime.Parse(PhoneApplicationService.Current.State["difficultTime"].ToString());
            PhoneApplicationService.Current.State.Remove("difficultTime");
            difficultPlayed = int.Parse(PhoneApplicationService.Current.State["difficultPlayed"].ToString());
            PhoneApplicationService.Current.State.Remove("difficultPlayed");
            difficultWon = int.Parse(PhoneApplicationService.Current.State["difficultWon"].ToString());
            PhoneApplicationService.Current.State.Remove("difficultWon");
            modl1High = int.Parse(PhoneApplicationService.Current.State["modl1High"].ToString());
            PhoneApplicationService.Current.State.Remove("modl1High");
            modl1Time = DateTime.Parse(PhoneApplicationService.Current.State["modl1Time"].ToString());
            PhoneApplicationService.Current.State.Remove("modl1Time");
            modl2High = int.Parse(PhoneApplicationService.Current.State["modl2High"].ToString());
            PhoneApplicationService.Current.State.Remove("modl2High");
            modl2Time = DateTime.Parse(PhoneApplicationService.Current.State["modl2Time"].ToString());
            PhoneApplicationService.Current.State.Remove("modl2Time");
            modl3High = int.Parse(PhoneApplicationService.Current.State["modl3High"].ToString());
            PhoneApplicationService.Current.State.Remove("modl3High");
            modl3Time = DateTime.Parse(PhoneApplicationService.Current.State["modl3Time"].ToString());
            PhoneApplicationService.Current.State.Remove("modl3Time");
            // gameType selects the board layout in the switch below. gameViewType is only restored
            // here and is not used again in this method.
            gameType = int.Parse(PhoneApplicationService.Current.State["gameType"].ToString());
            PhoneApplicationService.Current.State.Remove("gameType");
            gameViewType = int.Parse(PhoneApplicationService.Current.State["gameViewType"].ToString());
            PhoneApplicationService.Current.State.Remove("gameViewType");
            // Sets rows (leiGeHanShu), columns (leiGeLieShu), mine count and isNewGameType for
            // values 1 to 9. Types 3, 4 and 8 share the 16×30 board with 99 mines. Of those, only
            // 3 has isNewGameType false. Any other value falls to default and keeps whatever sizes
            // the fields already held, and leiGes is then sized from those.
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
                default:
                    break;
            }
            // isBest and the zs mode pair are restored before LoadImage, so that call sees the
            // restored values of these fields and of gameType and gameViewType.
            isBest = bool.Parse(PhoneApplicationService.Current.State["isBest"].ToString());
            PhoneApplicationService.Current.State.Remove("isBest");
            zsGameType = int.Parse(PhoneApplicationService.Current.State["zsGameType"].ToString());
            PhoneApplicationService.Current.State.Remove("zsGameType");
            zsGameViewType = int.Parse(PhoneApplicationService.Current.State["zsGameViewType"].ToString());
            PhoneApplicationService.Current.State.Remove("zsGameViewType");
            LoadImage();
            meiBeiFangShu= int.Parse(PhoneApplicationService.Current.State["meiBeiFangShu"].ToString());
            PhoneApplicationService.Current.State.Remove("meiBeiFangShu");
            gameTimeShu2 = float.Parse(PhoneApplicationService.Current.State["gameTimeShu2"].ToString());
            PhoneApplicationService.Current.State.Remove("gameTimeShu2");
            // newGameTime is not restored but set to the moment of loading. Only the accumulated
            // gameTimeShu and gameTimeShu2 values come back from the saved state.
            newGameTime = DateTime.Now;
            gameTimeShu = float.Parse(PhoneApplicationService.Current.State["gameTimeShu"].ToString());
            PhoneApplicationService.Current.State.Remove("gameTimeShu");
            mineShowShu = int.Parse(PhoneApplicationService.Current.State["mineShowShu"].ToString());
            PhoneApplicationService.Current.State.Remove("mineShowShu");
            // The first dimension is columns and the second rows. For gameType 3 this gives new
            // LeiGe[30,16], 480 cells. This must run after the switch so the sizes are the ones
            // just chosen.
            leiGes = new LeiGe[leiGeLieShu, leiGeHanShu];
            isInGame = bool.Parse(PhoneApplicationService.Current.State["isInGame"].ToString());
            PhoneApplicationService.Current.State.Remove("isInGame");
            isGameBegin = bool.Parse(PhoneApplicationService.Current.State["isGameBegin"].ToString());
            PhoneApplicationService.Current.State.Remove("isGameBegin");
            isGameOver = bool.Parse(PhoneApplicationService.Current.State["isGameOver"].ToString());
            PhoneApplicationService.Current.State.Remove("isGameOver");
            isClear = bool.Parse(PhoneApplicationService.Current.State["isClear"].ToString());
            PhoneApplicationService.Current.State.Remove("isClear");
            isSettingTrue = bool.Parse(PhoneApplicationService.Current.State["isSettingTrue"].ToString());
            PhoneApplicationService.Current.State.Remove("isSettingTrue");
            isHelp = bool.Parse(PhoneApplicationService.Current.State["isHelp"].ToString());
            PhoneApplicationService.Current.State.Remove("isHelp");
            isRecordShow = bool.Parse(PhoneApplicationService.Current.State["isRecordShow"].ToString());
            PhoneApplicationService.Current.State.Remove("isRecordShow");
            isSetting = bool.Parse(PhoneApplicationService.Current.State["isSetting"].ToString());
            PhoneApplicationService.Current.State.Remove("isSetting");
            JiShuanDiTuDianWeiJianGe();
            // The map offset is read after JiShuanDiTuDianWeiJianGe runs and nothing later in this
            // method writes it, so the saved X and Y are the values mapZuoBiao keeps.
            mapZuoBiao.X = float.Parse(PhoneApplicationService.Current.State["mapZuoBiaox"].ToString());
            PhoneApplicationService.Current.State.Remove("mapZuoBiaox");
            mapZuoBiao.Y = float.Parse(PhoneApplicationService.Current.State["mapZuoBiaoy"].ToString());
            PhoneApplicationService.Current.State.Remove("mapZuoBiaoy");
            guanShu = int.Parse(PhoneApplicationService.Current.State["guanShu"].ToString());
            PhoneApplicationService.Current.State.Remove("guanShu");
            zongFeng = int.Parse(PhoneApplicationService.Current.State["zongFeng"].ToString());
            PhoneApplicationService.Current.State.Remove("zongFeng");
            // Rebuilds every cell with i over columns and j over rows, matching the leiGes
            // dimensions. Each cell has three keys, such as "leiGes[2,5].leiShu", so a 30×16 board
            // reads and removes 1440 entries.
            for (int i = 0; i < leiGeLieShu; i++)
            {
                for (int j = 0; j < leiGeHanShu; j++)
                {
                    // A fresh LeiGe is created before its fields are set. Only isBeiFang,
                    // isBeiXunHuan and leiShu come from state, and any other field of LeiGe keeps
                    // the value its constructor gives it.
                    leiGes[i, j] = new LeiGe();
                    leiGes[i, j].isBeiFang = int.Parse(PhoneApplicationService.Current.State[new StringBuilder().AppendFormat("leiGes[{0},{1}].isBeiFang", i, j).ToString()].ToString());
                    PhoneApplicationService.Current.State.Remove(new StringBuilder().AppendFormat("leiGes[{0},{1}].isBeiFang", i, j).ToString());
                    leiGes[i, j].isBeiXunHuan = bool.Parse(PhoneApplicationService.Current.State[new StringBuilder().AppendFormat("leiGes[{0},{1}].isBeiXunHuan", i, j).ToString()].ToString());
                    PhoneApplicationService.Current.State.Remove(new StringBuilder().AppendFormat("leiGes[{0},{1}].isBeiXunHuan", i, j).ToString());
                    leiGes[i, j].leiShu = int.Parse(PhoneApplicationService.Current.State[new StringBuilder().AppendFormat("leiGes[{0},{1}].leiShu", i, j).ToString()].ToString());
                    PhoneApplicationService.Current.State.Remove(new StringBuilder().AppendFormat("leiGes[{0},{1}].leiShu", i, j).ToString());
                }
            }
            // Returns false on every path that gets this far. A failure shows up as an exception,
            // not as the return value.
            return false;
        }
        /// <summary>
        /// 保存活动游戏状态
        /// </summary>
        /// <param name="isTombstoning">判断当前游戏状态</param>
        private void SaveActiveGameState(bool isTombstoning)
        {
            // While tombstoning, the whole object goes to the transient state dictionary that
            // LoadFromStateObject consumes. Otherwise only the file write below runs, which saves
            // records and mode but not the board.
            if (isTombstoning)
            {
                SaveToStateObject(this);
            }
            else
            {
                // Passes the fileName field, which becomes the parameter of the same name in
                // SaveToIsolatedStorageFile.
                SaveToIsolatedStorageFile(fileName);
            }
        }
        /// <summary>
        /// 保存数据到沙盒存储空间
        /// </summary>
        /// <param name="fileName">文件名</param>
        private void SaveToIsolatedStorageFile(string fileName)
        {
            // Any exception in opening, deleting, creating or writing is swallowed. A failed save
            // gives no signal and can leave the old file deleted with no new one, or a file cut
            // off partway.
            try
            {
                using (IsolatedStorageFile isolatedStorageFile = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    // An existing file is deleted first, so the new content never mixes with an
                    // older, longer file.
                    if (isolatedStorageFile.FileExists(fileName))
                    {
                        //删除文件
                        isolatedStorageFile.DeleteFile(fileName);
                    }
                    using (IsolatedStorageFileStream isolatedStorageFileStream = isolatedStorageFile.CreateFile(fileName))//在此目录下创建一个文件
                    {
                        using (StreamWriter writer = new StreamWriter(isolatedStorageFileStream))
                        {
                            // The write order is the file format: one value per line, 32 lines in
                            // all. These are four lines for each of six difficulty groups (fastest
                            // time, its date, played, won), then three high-score and date pairs,
                            // then gameType and gameViewType. Anything reading the file must take
                            // lines in this order. Values are written with the current culture's
                            // formatting.
                            writer.WriteLine(chuJiFast);
                            writer.WriteLine(chuJiTime);
                            writer.WriteLine(chuJiPlayed);
                            writer.WriteLine(chuJiWon);
                            writer.WriteLine(zhongJiFast);
                            writer.WriteLine(zhongJiTime);
                            writer.WriteLine(zhongJiPlayed);
                            writer.WriteLine(zhongJiwon);
                            writer.WriteLine(gaoJiFast);
                            writer.WriteLine(gaoJiTime);
                            writer.WriteLine(gaoJiPlayed);
                            writer.WriteLine(gaoJiWon);
                            writer.WriteLine(easyFast);
                            writer.WriteLine(easyTime);
                            writer.WriteLine(easyPlayed);
                            writer.WriteLine(easyWon);
                            writer.WriteLine(normalFast);
                            writer.WriteLine(normalTime);
                            writer.WriteLine(normalPlayed);
                            writer.WriteLine(normalWon);
                            writer.WriteLine(difficultFast);
                            writer.WriteLine(difficultTime);
                            writer.WriteLine(difficultPlayed);
                            writer.WriteLine(difficultWon);
                            // Each modl entry writes its high score, then the date it was set, in
                            // the same order as the pairs are read back from the state dictionary.
                            writer.WriteLine(modl1High);
                            writer.WriteLine(modl1Time);
                            writer.WriteLine(modl2High);
                            writer.WriteLine(modl2Time);
                            writer.WriteLine(modl3High);
                            writer.WriteLine(modl3Time);
                            // Only the mode numbers are stored, not grid sizes or mine counts. A
                            // reader would have to rebuild those from gameType, as the switch in
                            // LoadFromStateObject does.
                            writer.WriteLine(gameType);
                            writer.WriteLine(gameViewType);
                            writer.Close();
                        }
                    }
                }
            }
            catch
            {
                //ignore
            }
        }
    }

}
