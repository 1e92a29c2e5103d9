/*
 * This partial part of Game1 holds the rules of a Minesweeper board kept in the leiGes grid, where
 * leiShu 9 marks a mine, any other leiShu is a neighbour count, and isBeiFang is 0 for hidden, 1
 * for opened and 2 for a cell counted as a placed flag. When isNewGameType is set, every neighbour
 * lookup wraps across the edges, so the board behaves like a torus; otherwise neighbours outside
 * the grid are skipped. The load path must set the sizes first, then compute the layout and create
 * hidden cells, and BuLei must run before FenHao, since FenHao counts the 9s that BuLei writes.
 * Opening cells through IsMineShuZero or KuaiShuFanPai lowers meiBeiFangShu and calls IsWin, which
 * hands off to GameOver for scoring, statistics and best-time records. LoadFromIsolatedStorage
 * restores those statistics and the last mode from a line-based file and rebuilds an empty board
 * for that mode.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Windows;
using System.Globalization;

namespace NewMinesweeping
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Fits the grid into a 314 by 174 area whose origin is offset by (3, 303), with square
        /// cells whose side comes from the row count alone. The results are the cell side and the
        /// grid's top-left and bottom-right corners.
        /// </summary>
        public void JiShuanDiTuDianWeiJianGe()
        {
            // 164 and leiGeHanShu are both integers, so the division truncates. For example, 16
            // rows give 10 and 22 rows give 7.
            diTuDianWeiJianGe = 164 / leiGeHanShu;
            // Centres the grid horizontally by halving the unused width. With 30 columns of 10,
            // (314 - 300) / 2 + 3 gives 10.
            diTuDianWeiZuoShangDian.X = (314 - leiGeLieShu * diTuDianWeiJianGe) / 2+3;
            // Centres the grid vertically in the same way. With 16 rows of 10, (174 - 160) / 2 +
            // 303 gives 310.
            diTuDianWeiZuoShangDian.Y = (174-leiGeHanShu*diTuDianWeiJianGe)/2+303;
            // Adds the full grid size to the top-left corner. For the 30 by 16 example this gives
            // (310, 470).
            diTuDingWeiYouXiaDian.X = diTuDianWeiZuoShangDian.X + leiGeLieShu * diTuDianWeiJianGe;
            diTuDingWeiYouXiaDian.Y = diTuDianWeiZuoShangDian.Y + leiGeHanShu * diTuDianWeiJianGe;
        }

        //本函数的功能是为该雷格布上炸弹
        public void BuLei(int valueX,int valueY)
        {
                // Places mineShu mines at random but never inside the 3 by 3 block around (valueX,
                // valueY), so the cell given and its neighbours start mine-free. The loop ends
                // only if at least mineShu mine-free cells lie outside that block.
                Random ranMine = new Random();
                // i advances only when a new mine is written. A draw that hits the excluded block
                // or a cell that is already a mine is simply retried, so the count ends exactly at
                // mineShu.
                for (int i = 0; i < mineShu; )
                {
                    if (isNewGameType)
                    {
                        // Draws one flat index over all cells and splits it into a column and a
                        // row. With 30 columns, index 47 gives x = 17 and y = 1.
                        int cellIndex = ranMine.Next(leiGeHanShu * leiGeLieShu);
                        int x = cellIndex % leiGeLieShu;
                        int y = cellIndex / leiGeLieShu;
                        // Builds the excluded block with wrap-around. Adding the width or height
                        // before taking the modulo keeps the results non-negative, so for valueX =
                        // 0 on a 30-column board, column 29 is also excluded.
                        if (!((x == (valueX + 1) % leiGeLieShu && y == valueY) ||
                            (x == (valueX + 1) % leiGeLieShu && y == (valueY + 1) % leiGeHanShu) ||
                            (x == (valueX + 1) % leiGeLieShu && y == (valueY - 1 + leiGeHanShu) % leiGeHanShu) ||
                            (x == valueX && y == valueY) ||
                            (x == valueX && y == (valueY + 1) % leiGeHanShu) ||
                            (x == valueX && y == (valueY - 1 + leiGeHanShu) % leiGeHanShu) ||
                            (x == (valueX - 1 + leiGeLieShu) % leiGeLieShu && y == valueY) ||
                            (x == (valueX - 1 + leiGeLieShu) % leiGeLieShu && y == (valueY + 1) % leiGeHanShu) ||
                            (x == (valueX - 1 + leiGeLieShu) % leiGeLieShu && y == (valueY - 1 + leiGeHanShu) % leiGeHanShu)))
                            if (leiGes[x, y].leiShu != 9)
                            {
                                // 9 is the mine marker. It cannot clash with a neighbour count,
                                // because FenHao's counts never exceed 8.
                                leiGes[x, y].leiShu = 9;
                                i++;
                            }
                    }
                    else
                    {
                        int cellIndex = ranMine.Next(leiGeHanShu * leiGeLieShu);
                        int x = cellIndex % leiGeLieShu;
                        int y = cellIndex / leiGeLieShu;
                        // Non-wrapping form of the same exclusion. Near an edge, values such as
                        // valueX - 1 = -1 never equal a drawn x, so fewer than nine cells are
                        // excluded there.
                        if (!(x == valueX + 1 && y == valueY ||
                            x == valueX + 1 && y == valueY + 1 ||
                            x == valueX + 1 && y == valueY - 1 ||
                            x == valueX && y == valueY ||
                            x == valueX && y == valueY + 1 ||
                            x == valueX && y == valueY - 1 ||
                            x == valueX - 1 && y == valueY ||
                            x == valueX - 1 && y == valueY + 1 ||
                            x == valueX - 1 && y == valueY - 1))
                            if (leiGes[x, y].leiShu != 9)
                            {
                                leiGes[x, y].leiShu = 9;
                                i++;
                            }
                    }
                }
        }

        /// <summary>
        /// Writes, into every non-mine cell, the number of mines among its eight neighbours, while
        /// mine cells keep their 9. It reads only the 9s, so BuLei must already have run.
        /// </summary>
        public void FenHao()
        {
            if (!isNewGameType)
            {
                for (int i=0;i<leiGeLieShu;i++)//这个循环用于初始化雷格的雷数
                    for (int j = 0; j < leiGeHanShu; j++)
                    {
                        int sumLei=0;
                        // The 3 by 3 scan includes the cell itself, which adds nothing because
                        // only non-mine cells reach this point.
                        if (leiGes[i,j].leiShu != 9)
                        {
                            for(int ni=i-1;ni<=i+1;ni++)
                                for (int nj = j - 1; nj <= j + 1; nj++)
                        {
                            // Off-board neighbours are ignored here, so a corner cell on the
                            // non-wrapping board checks only three neighbours.
                            if (ni >= 0 && ni < leiGeLieShu && nj >= 0 && nj < leiGeHanShu)
                            {
                                if (leiGes[ni, nj].leiShu == 9)
                                    sumLei++;
                            }
                        }
                            // The stored count ranges from 0 to 8.
                            leiGes[i, j].leiShu = sumLei;
                        }
                    }
            }
            else
            {
                for (int i = 0; i < leiGeLieShu; i++)//这个循环用于初始化雷格的雷数
                    for (int j = 0; j < leiGeHanShu; j++)
                    {
                        int sumLei = 0;
                        if (leiGes[i, j].leiShu != 9)
                        {
                            for (int ni = i - 1; ni <= i + 1; ni++)
                                for (int nj = j - 1; nj <= j + 1; nj++)
                                {
                                    // ni and nj fall at most one step outside the grid, so a
                                    // single addition or subtraction of the size wraps them. For
                                    // example, -1 becomes the last index and leiGeLieShu becomes
                                    // 0.
                                    int x=ni;
                                    int y=nj;
                                    if (x < 0)
                                        x += leiGeLieShu;
                                    else if (x >= leiGeLieShu)
                                        x -= leiGeLieShu;
                                    if (y < 0)
                                        y += leiGeHanShu;
                                    else if (y >= leiGeHanShu)
                                        y -= leiGeHanShu;
                                    if (leiGes[x, y].leiShu == 9)
                                        sumLei++;
                                    
                                }
                            leiGes[i, j].leiShu = sumLei;
                        }
                    }
            }
        }
        //此函数用于已知该雷格附近没地雷的时候的递归
        public void IsMineShuZero(int i, int j)
        {
            // Opens everything reachable from a cell with no neighbouring mines. The cell is
            // marked visited before the neighbours are scanned, so a zero cell is never expanded
            // twice and the recursion ends. Because only zero cells are expanded, none of the
            // neighbours it opens can be a mine, so this method checks only for a win.
            leiGes[i, j].isBeiXunHuan = true;
            if (!isNewGameType)
            {
                for (int ni = i - 1; ni <= i + 1; ni++)
                    for (int nj = j - 1; nj <= j + 1; nj++)
                    {
                        if (ni >= 0 && ni < leiGeLieShu && nj >= 0 && nj < leiGeHanShu)
                        {
                            // Only hidden cells (state 0) are opened and counted off
                            // meiBeiFangShu. Cells in state 2 stay as they are, and cells that are
                            // already open are not counted twice.
                            if (leiGes[ni, nj].isBeiFang == 0)
                            {
                                leiGes[ni, nj].isBeiFang = 1;
                                meiBeiFangShu--;
                                this.IsWin();
                                // Once IsWin has set isWinTrue, every level of the recursion
                                // unwinds at once, so no further cells are changed.
                                if (isWinTrue) return;
                            }
                            // A neighbour that is itself a zero and has not been visited continues
                            // the fill from there. This also reaches zero cells that were opened
                            // earlier but never expanded.
                            if (leiGes[ni, nj].leiShu == 0 && !leiGes[ni, nj].isBeiXunHuan)
                            {
                                this.IsMineShuZero(ni, nj);
                            }
                            if (isWinTrue) return;
                        }
                    }
            }
            else
            {
                int x,y;
                for (int ni = i - 1; ni <= i + 1; ni++)
                    for (int nj = j - 1; nj <= j + 1; nj++)
                    {
                        x = ni;
                        y = nj;
                        if (x < 0)
                            x += leiGeLieShu;
                        else if (x >= leiGeLieShu)
                            x -= leiGeLieShu;
                        if (y < 0)
                            y += leiGeHanShu;
                        else if (y >= leiGeHanShu)
                            y -= leiGeHanShu;
                            // Same steps as the non-wrapping branch, but neighbours are taken
                            // across the edges. An empty area touching one side therefore spreads
                            // to the opposite side.
                            if (leiGes[x, y].isBeiFang == 0)
                            {
                                leiGes[x, y].isBeiFang = 1;
                                meiBeiFangShu--;
                                this.IsWin();
                                if (isWinTrue) return;
                            }
                            if (leiGes[x, y].leiShu == 0 && !leiGes[x, y].isBeiXunHuan)
                            {
                                this.IsMineShuZero(x, y);
                            }
                            if (isWinTrue) return;
                        
                    }
            }
        }

        /// <summary>
        /// Opens all hidden neighbours of an opened number cell once the count of neighbours in
        /// state 2 equals that cell's leiShu; otherwise it does nothing. If one of the opened cells
        /// is a mine, the game ends in a loss.
        /// </summary>
        public void KuaiShuFanPai(int i,int j)
        {
            int sumLei = 0;
            // The wrapping and non-wrapping branches differ only in how a neighbour index is
            // found.
            if (isNewGameType)
            {
                int x, y;
                for (int ni = i - 1; ni <= i + 1; ni++)
                    for (int nj = j - 1; nj <= j + 1; nj++)
                    {
                        x = ni;
                        y = nj;
                        if (x < 0)
                            x += leiGeLieShu;
                        else if (x >= leiGeLieShu)
                            x -= leiGeLieShu;
                        if (y < 0)
                            y += leiGeHanShu;
                        else if (y >= leiGeHanShu)
                            y -= leiGeHanShu;
                            // The 3 by 3 scan includes (i, j) itself, which only counts if that
                            // cell is in state 2.
                            if (leiGes[x, y].isBeiFang == 2)
                                sumLei++;
                        
                    }
                // Example: a cell showing 2 with two neighbours in state 2 opens the rest. With
                // only one in state 2, nothing happens.
                if (leiGes[i, j].leiShu == sumLei)
                {
                    for (int ni = i - 1; ni <= i + 1; ni++)
                        for (int nj = j - 1; nj <= j + 1; nj++)
                        {
                            x = ni;
                            y = nj;
                            if (x < 0)
                                x += leiGeLieShu;
                            else if (x >= leiGeLieShu)
                                x -= leiGeLieShu;
                            if (y < 0)
                                y += leiGeHanShu;
                            else if (y >= leiGeHanShu)
                                y -= leiGeHanShu;
                            if (leiGes[x, y].isBeiFang == 0)
                            {
                                leiGes[x, y].isBeiFang = 1;
                                meiBeiFangShu--;
                                // meiBeiFangShu has already been lowered, and GameOver is reached
                                // with isWinTrue false, so it takes the loss path and the scan
                                // stops.
                                if (leiGes[x, y].leiShu == 9)
                                {
                                    GameOver();
                                    return;
                                }
                                this.IsWin();
                                if (isWinTrue) return;
                            }
                            // Opening a zero neighbour by chording starts the same flood fill as a
                            // direct reveal.
                            if (leiGes[x, y].leiShu == 0 && !leiGes[x, y].isBeiXunHuan)
                            {
                                IsMineShuZero(x, y);
                            }
                            if (isWinTrue) return;
                        }
                }
                else
                    return;
            }
            else
            {
                for (int ni = i - 1; ni <= i + 1; ni++)
                    for (int nj = j - 1; nj <= j + 1; nj++)
                    {
                        if (ni >= 0 && ni < leiGeLieShu && nj >= 0 && nj < leiGeHanShu)
                            if (leiGes[ni, nj].isBeiFang == 2)
                                sumLei++;
                    }
                // Non-wrapping form of the count, skipping neighbours outside the grid.
                if (leiGes[i, j].leiShu == sumLei)
                {
                    for (int ni = i - 1; ni <= i + 1; ni++)
                        for (int nj = j - 1; nj <= j + 1; nj++)
                        {
                            if (ni >= 0 && ni < leiGeLieShu && nj >= 0 && nj < leiGeHanShu)
                            {
                                if (leiGes[ni, nj].isBeiFang == 0)
                                {
                                    leiGes[ni, nj].isBeiFang = 1;
                                    meiBeiFangShu--;
                                    // A cell in state 2 that is not a mine leaves a real mine
                                    // among the hidden neighbours, and opening it lands here.
                                    if (leiGes[ni, nj].leiShu == 9)
                                    {
                                        GameOver();
                                        return;
                                    }
                                    this.IsWin();
                                    if (isWinTrue) return;
                                }
                                if (leiGes[ni, nj].leiShu == 0 && !leiGes[ni, nj].isBeiXunHuan)
                                {
                                    IsMineShuZero(ni, nj);
                                }
                                if (isWinTrue) return;
                            }
                        }
                }
            }
        }
        /// <summary>
        /// Ends a round; isWinTrue selects a win or a loss. Modes 7 and 8 are scored by points
        /// whatever the outcome, mode 9 adds a time bonus on a win, and modes 1 to 6 update played
        /// and won counts and best times. On a win, modes 7, 8 and 9 call LoadContent and return
        /// before any of the win or loss bookkeeping below.
        /// </summary>
        public void GameOver()
        {
            int flaggedMines, col, row, mineCol, mineRow;
            if (gameType == 7 || gameType == 8)
            {
                if (!isWinTrue)
                {
                    flaggedMines = 0;
                    for (col = 0; col < leiGeLieShu; col++)
                    {
                        for (row = 0; row < leiGeHanShu; row++)
                        {
                            // Only state-2 cells that really hold a mine earn a point.
                            if (leiGes[col, row].isBeiFang == 2 && leiGes[col, row].leiShu == 9)
                            {
                                flaggedMines++;
                            }
                        }
                    }
                    // The multipliers 8 and 99 equal the mine counts that LoadFromIsolatedStorage
                    // sets for modes 7 and 8. For example, guanShu 3 in mode 8 with 12 correctly
                    // marked mines scores 3 * 99 + 12 = 309.
                    if (gameType == 7)
                        zongFeng = guanShu * 8;
                    if (gameType == 8)
                        zongFeng = guanShu * 99;
                    zongFeng += flaggedMines;
                    switch (gameType)
                    {
                        case 7:

                            // A score only replaces the stored high if it is strictly greater, and
                            // then its time is stamped and isBest is raised.
                            if (zongFeng > modl1High)
                            {
                                modl1High = zongFeng;
                                modl1Time=System.DateTime.Now;
                                isBest = true;
                            }
                            break;
                        case 8:

                            if (zongFeng > modl2High)
                            {
                                modl2High = zongFeng;
                                modl2Time = System.DateTime.Now;
                                isBest = true;
                            }
                            break;
                        default: break;
                    }
                }
            }
            // A won round in mode 7 or 8 calls LoadContent without touching zongFeng or the
            // statistics.
            if ((gameType == 7 || gameType == 8) && isWinTrue)
            {
                LoadContent();
                return;
            }
            if (gameType == 9 && isWinTrue)
            {
                // The cast truncates the elapsed time. For example, 120.7 gives 120, so 879 is
                // added to zongFeng before LoadContent.
                zongFeng += 999 - (int)gameTimeShu;
                LoadContent();
                return;
            }
            if (!isWinTrue)
            {
                // Sets every mine to state 1, so all mines show as opened, including those in
                // state 2.
                for (mineCol = 0; mineCol < leiGeLieShu; mineCol++)
                    for (mineRow = 0; mineRow < leiGeHanShu; mineRow++)
                    {
                        if (leiGes[mineCol, mineRow].leiShu == 9)
                        {
                            leiGes[mineCol, mineRow].isBeiFang = 1;
                        }
                    }
                // Stops the round and clears gameTimeShu2, the value ShowHelp and ShowSettings
                // store when they pause.
                isGameBegin = false;
                isInGame = false;
                gameTimeShu2 = 0;
                newGameTime = DateTime.Now;
                switch (gameType)
                {
                    case 1:
                        chuJiPlayed++;
                        break;
                    case 2:
                        zhongJiPlayed++;
                        break;
                    case 3:
                        gaoJiPlayed++;
                        break;
                    case 4:
                        easyPlayed++;
                        break;
                    case 5:
                        normalPlayed++;
                        break;
                    case 6:
                        difficultPlayed++;
                        break;
                    case 7:
                        break;
                    case 8:
                        break;
                    case 9:
                        // Mode 9 records its high score on the loss path, because its win returns
                        // early above.
                        if (zongFeng > modl3High)
                        {
                            modl3High = zongFeng;
                            modl3Time = System.DateTime.Now;
                            isBest = true;
                        }
                        break;
                    default: break;
                }
            }
            else
            {
                isGameBegin = false;
                isInGame = false;
                // isGameOver makes IsWin ignore any later call, so a win is recorded only once.
                isGameOver = true;
                switch (gameType)
                {
                    case 1:
                        chuJiPlayed ++;
                        chuJiWon ++;
                        // A lower time is better, so a best time is kept only when the new time is
                        // strictly below it.
                        if (gameTimeShu < chuJiFast)
                        {
                            chuJiFast = gameTimeShu;
                            chuJiTime = System.DateTime.Now;
                            isBest = true;
                        }
                        break;
                    case 2:
                        zhongJiPlayed++;
                        zhongJiwon++;
                        if (gameTimeShu < zhongJiFast)
                        {
                            zhongJiFast = gameTimeShu;
                            zhongJiTime = System.DateTime.Now;
                            isBest = true;
                        }
                        break;
                    case 3:
                        gaoJiPlayed++;
                        gaoJiWon++;
                        if (gameTimeShu < gaoJiFast)
                        {
                            gaoJiFast = gameTimeShu;
                            gaoJiTime = System.DateTime.Now;
                            isBest = true;
                        }
                        break;
                    case 4:
                        easyPlayed++;
                        easyWon++;
                        if (gameTimeShu < easyFast)
                        {
                            easyFast = gameTimeShu;
                            easyTime = System.DateTime.Now;
                            isBest = true;
                        }
                        break;
                    case 5:
                        normalPlayed++;
                        normalWon++;
                        if (gameTimeShu < normalFast)
                        {
                            normalFast = gameTimeShu;
                            normalTime = System.DateTime.Now;
                            isBest = true;
                        }
                        break;
                    case 6:
                        difficultPlayed++;
                        difficultWon++;
                        if (gameTimeShu < difficultFast)
                        {
                            difficultFast = gameTimeShu;
                            difficultTime = System.DateTime.Now;
                            isBest = true;
                        }
                        break;
                    default: break;
                }
            }
        }
        /// <summary>
        /// The player wins when the cells still not opened number exactly mineShu. Cells in state 2
        /// do not lower meiBeiFangShu, so all non-mine cells must be opened. For example, a 9 by 9
        /// board with 10 mines starts at 81 and wins after the 71st opening.
        /// </summary>
        public void IsWin()
        {
            if (meiBeiFangShu == mineShu && !isGameOver)
            {
                isWinTrue=true;
                GameOver();
            }
        }
        /// <summary>
        /// Leaves the board for the help screen and stores the elapsed time in gameTimeShu2.
        /// </summary>
        public void ShowHelp()
        {
            isHelp = true;
            isInGame = false;
            gameTimeShu2 = gameTimeShu;
        }
        /// <summary>
        /// Same pause as ShowHelp. It also clears isWinTrue, because the reveal methods stop at
        /// once while that flag is set.
        /// </summary>
        public void ShowSettings()
        {
            isSetting = true;
            isInGame = false;
            gameTimeShu2 = gameTimeShu;
            isWinTrue = false;
        }
        /// <summary>
        /// Loads every texture and font by asset name through the content manager. An asset that is
        /// missing makes Content.Load throw.
        /// </summary>
        public void LoadImage()
        {
            geZi1 = Content.Load<Texture2D>("gezi");
            diTu = Content.Load<Texture2D>("map");
            zhuangTai = Content.Load<Texture2D>("zhuangTai");
            backGround = Content.Load<Texture2D>("Penguins");
            youLeiTu = Content.Load<Texture2D>("haveMine");
            mine = Content.Load<Texture2D>("mine");
            coverTu = Content.Load<Texture2D>("cover");
            whiteTu = Content.Load<Texture2D>("white");
            isMineTu = Content.Load<Texture2D>("ismine");
            helpTu = Content.Load<Texture2D>("bangzu");
            settingsTu = Content.Load<Texture2D>("settings");
            gameTimeTu = Content.Load<Texture2D>("shijianzhuangTai");
            cover2Tu = Content.Load<Texture2D>("cover2");
            isClearTu = Content.Load<Texture2D>("isclear");
            
            // The numbered tiles depend on gameViewType, so that field must be set before this
            // runs.
            LoadMineImage();
            gameFont = Content.Load<SpriteFont>("gameFont");
            settingFont = Content.Load<SpriteFont>("SettingsFont");
            gameViewTypeTu1 = Content.Load<Texture2D>("gameviewtype1");
            gameViewTypeTu2 = Content.Load<Texture2D>("gameviewtype2");
            helpJieMingTu = Content.Load<Texture2D>("helpjieming");
        }
        /// <summary>
        /// Chooses one of two sets of nine tiles, one for each count from 0 to 8, according to
        /// gameViewType. Any other value leaves the textures that are already loaded.
        /// </summary>
        public void LoadMineImage()
        {
            switch (gameViewType)
            {
                case 1:
                    mine0 = Content.Load<Texture2D>("mine0");
                    mine1 = Content.Load<Texture2D>("mine1");
                    mine2 = Content.Load<Texture2D>("mine2");
                    mine3 = Content.Load<Texture2D>("mine3");
                    mine4 = Content.Load<Texture2D>("mine4");
                    mine5 = Content.Load<Texture2D>("mine5");
                    mine6 = Content.Load<Texture2D>("mine6");
                    mine7 = Content.Load<Texture2D>("mine7");
                    mine8 = Content.Load<Texture2D>("mine8");
                    break;
                case 2:
                    mine0 = Content.Load<Texture2D>("mine02");
                    mine1 = Content.Load<Texture2D>("mine12");
                    mine2 = Content.Load<Texture2D>("mine22");
                    mine3 = Content.Load<Texture2D>("mine32");
                    mine4 = Content.Load<Texture2D>("mine42");
                    mine5 = Content.Load<Texture2D>("mine52");
                    mine6 = Content.Load<Texture2D>("mine62");
                    mine7 = Content.Load<Texture2D>("mine72");
                    mine8 = Content.Load<Texture2D>("mine82");
                    break;
                default: break;
            }
        }
        //重新加载上一次的游戏
        private void ReloadLastGameState(bool isTombstoning)
        {
            // Restores state from one of two sources, chosen by isTombstoning. The result of
            // LoadFromIsolatedStorage is not used here.
            if (isTombstoning)
            {
                this.LoadFromStateObject();
            }
            else
            {
                this.LoadFromIsolatedStorage();
            }
        }

        /// <summary>
        /// Reads statistics and the last mode from this.fileName, then sets the board size, mine
        /// count and wrap mode for that mode and builds a board of hidden cells. It returns false
        /// only when the file is absent. Mines are not placed here.
        /// </summary>
        private bool LoadFromIsolatedStorage()
        {
            bool loadOk = true;

            try
            {
                using (IsolatedStorageFile isolatedStorageFile = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    // Make sure we had a saved game
                    if (isolatedStorageFile.FileExists(this.fileName))
                    {
 
                        // Read in the data for the board
                        using (IsolatedStorageFileStream file = isolatedStorageFile.OpenFile(this.fileName, FileMode.Open))
                        {
                            // The file format is one value per line in a fixed order of 32 lines.
                            // The first 24 are six blocks of best time, date, played and won. Then
                            // come three blocks of high score and date, and finally gameType and
                            // gameViewType. Numbers and dates are parsed with the current culture.
                            using (StreamReader reader = new StreamReader(file))
                            {
                                // A line that is missing or unreadable makes a Parse call throw,
                                // and the catch below handles it. Fields assigned before that
                                // point keep their new values.
                                chuJiFast = float.Parse(reader.ReadLine());
                                chuJiTime = DateTime.Parse(reader.ReadLine());
                                chuJiPlayed = int.Parse(reader.ReadLine());
                                chuJiWon = int.Parse(reader.ReadLine());
                                zhongJiFast = float.Parse(reader.ReadLine());
                                zhongJiTime = DateTime.Parse(reader.ReadLine());
                                zhongJiPlayed = int.Parse(reader.ReadLine());
                                zhongJiwon = int.Parse(reader.ReadLine());
                                gaoJiFast = float.Parse(reader.ReadLine());
                                gaoJiTime = DateTime.Parse(reader.ReadLine());
                                gaoJiPlayed = int.Parse(reader.ReadLine());
                                gaoJiWon = int.Parse(reader.ReadLine());
                                easyFast = float.Parse(reader.ReadLine());
                                easyTime = DateTime.Parse(reader.ReadLine());
                                easyPlayed = int.Parse(reader.ReadLine());
                                easyWon = int.Parse(reader.ReadLine());
                                normalFast = float.Parse(reader.ReadLine());
                                normalTime = DateTime.Parse(reader.ReadLine());
                                normalPlayed = int.Parse(reader.ReadLine());
                                normalWon = int.Parse(reader.ReadLine());
                                difficultFast = float.Parse(reader.ReadLine());
                                difficultTime = DateTime.Parse(reader.ReadLine());
                                difficultPlayed = int.Parse(reader.ReadLine());
                                difficultWon = int.Parse(reader.ReadLine());
                                modl1High = int.Parse(reader.ReadLine());
                                modl1Time = DateTime.Parse(reader.ReadLine());
                                modl2High = int.Parse(reader.ReadLine());
                                modl2Time = DateTime.Parse(reader.ReadLine());
                                modl3High = int.Parse(reader.ReadLine());
                                modl3Time = DateTime.Parse(reader.ReadLine());
                                gameType = int.Parse(reader.ReadLine(), NumberStyles.Integer);
                                gameViewType = int.Parse(reader.ReadLine());
                                reader.Close();
                                // Columns (leiGeLieShu), rows (leiGeHanShu), mine count and wrap
                                // mode for each mode. Modes 4, 5, 6, 8 and 9 wrap. An unknown
                                // gameType leaves the previous sizes.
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
                                    default: break;
                                }
                                // Every cell starts hidden, so the count of cells not yet opened
                                // starts at rows times columns. For example, 30 * 16 = 480 for
                                // mode 3.
                                meiBeiFangShu = leiGeHanShu * leiGeLieShu;
                                zsGameType = gameType;
                                zsGameViewType = gameViewType;
                                // Must come after gameViewType is read, because LoadMineImage
                                // chooses its tile set from it.
                                this.LoadImage();
                                mineShowShu = mineShu;
                                // The first index is the column and the second is the row,
                                // matching leiGes[x, y] in the other methods. The layout call that
                                // follows needs the sizes set above.
                                leiGes = new LeiGe[leiGeLieShu, leiGeHanShu];
                                JiShuanDiTuDianWeiJianGe();
                                for (int i = 0; i < leiGeLieShu; i++)
                                {
                                    for (int j = 0; j < leiGeHanShu; j++)
                                    {
                                        // New cells are hidden (state 0) and unvisited, so the
                                        // flood fill can expand any of them.
                                        leiGes[i, j] = new LeiGe();
                                        leiGes[i, j].isBeiFang = 0;
                                        leiGes[i, j].isBeiXunHuan = false;
                                    }
                                }
                            }
                        }

                        loadOk = true;
                    }
                    else
                    {
                        // No saved game
                        loadOk = false;
                    }
                }
            }
            catch
            {
                // Any exception from storage access or parsing ends up here, and the player is
                // told the record load failed.
                MessageBox.Show("Record load failed");
            }

            return loadOk;
        }
    }
}
