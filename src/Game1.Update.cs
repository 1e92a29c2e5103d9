/*
 * Reads the back button, the raw touch state and the gesture queue each frame and turns them into
 * changes to the shared game state. Update picks one screen from the flags isInGame, isGameOver,
 * isHelp and isSetting, tested in that order, with a last branch for when none of them is set.
 * Each screen maps tap positions to fixed screen rectangles. During play, taps, double taps, extra
 * fingers and flicks turn a screen pixel into a cell of leiGes through the view origin mapZuoBiao,
 * which is held in minimap units. That origin wraps around the board when isNewGameType is set and
 * is clamped to the edges otherwise. The play clock is updated at the end of the in-game branch
 * and the isSwitch debounce after every branch, so a return from inside the gesture loop skips
 * both for that frame.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace NewMinesweeping
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Runs once per frame and executes only the first state branch whose flag matches. The
        /// isSwitch release and base.Update then run whichever branch was taken, unless the tap
        /// handler returned early after a game over.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {//更新
            // The order of the steps matters in play. The raw touches are read first to set
            // isClear and to handle flagging with several fingers, and only then is the gesture
            // queue drained. The isClear value worked out here therefore decides whether any
            // gesture is consumed this frame.
            if (isInGame)
            {//游戏时
                // During play the back button leaves the application straight away.
                if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                    this.Exit();
                TouchCollection touches = TouchPanel.GetState();//获得手指状态
                // isClear is cleared when the first touch lies strictly inside the rectangle x 0
                // to 320, y 160 to 300. That rectangle lies left of the board area, which starts
                // above x 320. A finger held there is what the flagging path for several fingers
                // below requires.
                if (isClear && touches.Count > 0)
                {
                    if (touches[0].Position.X > 0 && touches[0].Position.X < 320 && touches[0].Position.Y > 160 && touches[0].Position.Y < 300)
                    { isClear = false; }

                }//不是点菜单
                // isClear is set again as soon as every finger lifts, or when the first finger is
                // strictly outside the side rectangle. A point exactly on an edge, such as x 320,
                // passes neither test and leaves isClear as it was. Example: a finger at (100,
                // 200) clears it, and sliding that finger to (100, 310) sets it again on the next
                // frame.
                if (!isClear && touches.Count == 0)
                { isClear = true; }
                else if (!isClear && touches.Count > 0)
                {
                    if (touches[0].Position.X < 0 || touches[0].Position.X > 320 || touches[0].Position.Y < 160 || touches[0].Position.Y > 300)
                    { isClear = true; }
                }
                // isSwitch is a debounce. It is false for 0.2 seconds after a flag is toggled by
                // this path, as set at the end of Update. Fingers held in place therefore toggle a
                // cell at most about once per interval instead of once per frame.
                if (isSwitch)
                {
                    // This path runs only after the first reveal has begun the game, while the
                    // first touch is held in the side rectangle (isClear false) and at least two
                    // fingers are down. Touches 0 to 3 are tested in order, and the first one
                    // strictly inside the board area (x 320 to 800, y 0 to 480) picks the cell.
                    // Later touches are not looked at once one matches, even if its cell cannot be
                    // toggled.
                    if (isGameBegin && !isClear && touches.Count >= 2)
                    {//两个手指
                        // With isNewGameType the board wraps, so each index is computed and then
                        // folded back by one board width. Example with leiGeLieShu 16,
                        // diTuDianWeiJianGe 10 and mapZuoBiao.X 130: a touch at x 560 gives (240 /
                        // 60) + 13 = 17, which becomes column 1.
                        if (isNewGameType)
                        {
                            int leiX1 = 0;
                            int leiY1 = 0;
                            // The index is the screen offset in 60-pixel cells plus the view
                            // origin turned from minimap units into cells, truncated by the int
                            // cast. Only one board width is ever subtracted.
                            leiX1 = (int)((touches[0].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe);
                            leiY1 = (int)(touches[0].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe);

                            if (leiX1 >= leiGeLieShu)
                            {
                                leiX1 = leiX1 - leiGeLieShu;
                            }
                            if (leiY1 >= leiGeHanShu)
                            {
                                leiY1 = leiY1 - leiGeHanShu;
                            }

                            // The second finger's cell is folded the same way. It is computed even
                            // when that finger is off the board, but it is used only if the test
                            // below finds the finger on the board.
                            int leiX2 = 0;
                            int leiY2 = 0;
                            leiX2 = (int)((touches[1].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe);
                            leiY2 = (int)(touches[1].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe);

                            if (leiX2 >= leiGeLieShu)
                            {
                                leiX2 = leiX2 - leiGeLieShu;
                            }
                            if (leiY2 >= leiGeHanShu)
                            {
                                leiY2 = leiY2 - leiGeHanShu;
                            }

                            // A state-1 cell is left alone. A state-0 cell becomes 2 with
                            // mineShowShu one lower, and a state-2 cell goes back to 0 with
                            // mineShowShu one higher. Any other state passes the first test but
                            // changes nothing, yet the debounce still starts.
                            if (touches[0].Position.X > 320 && touches[0].Position.X < 320 + 480 &&
                                touches[0].Position.Y > 0 && touches[0].Position.Y < 480)
                            {
                                if (leiGes[leiX1, leiY1].isBeiFang != 1)
                                {
                                    if (leiGes[leiX1, leiY1].isBeiFang == 0)
                                    {
                                        leiGes[leiX1, leiY1].isBeiFang = 2;
                                        mineShowShu = mineShowShu - 1;
                                    }
                                    else if (leiGes[leiX1, leiY1].isBeiFang == 2)
                                    {
                                        leiGes[leiX1, leiY1].isBeiFang = 0;
                                        mineShowShu = mineShowShu + 1;
                                    }
                                    // The debounce starts only when the cell is not in state 1.
                                    // Touching a state-1 cell therefore keeps isSwitch true, and
                                    // the toggle is tried again on every frame.
                                    isSwitch = false;
                                    switchTime = DateTime.Now;
                                }

                            }
                            else if (touches[1].Position.X > 320 && touches[1].Position.X < 320 + 480 &&
                                touches[1].Position.Y > 0 && touches[1].Position.Y < 480)
                            {
                                if (leiGes[leiX2, leiY2].isBeiFang != 1)
                                {
                                    if (leiGes[leiX2, leiY2].isBeiFang == 0)
                                    {
                                        leiGes[leiX2, leiY2].isBeiFang = 2;
                                        mineShowShu = mineShowShu - 1;
                                    }
                                    else if (leiGes[leiX2, leiY2].isBeiFang == 2)
                                    {
                                        leiGes[leiX2, leiY2].isBeiFang = 0;
                                        mineShowShu = mineShowShu + 1;
                                    }
                                    isSwitch = false;
                                    switchTime = DateTime.Now;
                                }

                            }
                            else if (touches.Count > 2)
                            {
                                int leiX3 = 0;
                                int leiY3 = 0;
                                leiX3 = (int)((touches[2].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe);
                                leiY3 = (int)(touches[2].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe);

                                if (leiX3 >= leiGeLieShu)
                                {
                                    leiX3 = leiX3 - leiGeLieShu;
                                }
                                if (leiY3 >= leiGeHanShu)
                                {
                                    leiY3 = leiY3 - leiGeHanShu;
                                }

                                if (touches[2].Position.X > 320 && touches[2].Position.X < 320 + 480 &&
                                    touches[2].Position.Y > 0 && touches[2].Position.Y < 480)
                                {
                                    if (leiGes[leiX3, leiY3].isBeiFang != 1)
                                    {
                                        if (leiGes[leiX3, leiY3].isBeiFang == 0)
                                        {
                                            leiGes[leiX3, leiY3].isBeiFang = 2;
                                            mineShowShu = mineShowShu - 1;
                                        }
                                        else if (leiGes[leiX3, leiY3].isBeiFang == 2)
                                        {
                                            leiGes[leiX3, leiY3].isBeiFang = 0;
                                            mineShowShu = mineShowShu + 1;
                                        }
                                        isSwitch = false;
                                        switchTime = DateTime.Now;
                                    }

                                }
                                else if (touches.Count > 3)
                                {
                                    // A fourth finger is looked at only when none of the first
                                    // three is on the board, with the same folding and toggle
                                    // rules.
                                    int leiX4 = 0;
                                    int leiY4 = 0;
                                    leiX4 = (int)((touches[3].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe);
                                    leiY4 = (int)(touches[3].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe);

                                    if (leiX4 >= leiGeLieShu)
                                    {
                                        leiX4 = leiX4 - leiGeLieShu;
                                    }
                                    if (leiY4 >= leiGeHanShu)
                                    {
                                        leiY4 = leiY4 - leiGeHanShu;
                                    }

                                    if (touches[3].Position.X > 320 && touches[3].Position.X < 320 + 480 &&
                                        touches[3].Position.Y > 0 && touches[3].Position.Y < 480)
                                    {
                                        if (leiGes[leiX4, leiY4].isBeiFang != 1)
                                        {
                                            if (leiGes[leiX4, leiY4].isBeiFang == 0)
                                            {
                                                leiGes[leiX4, leiY4].isBeiFang = 2;
                                                mineShowShu = mineShowShu - 1;
                                            }
                                            else if (leiGes[leiX4, leiY4].isBeiFang == 2)
                                            {
                                                leiGes[leiX4, leiY4].isBeiFang = 0;
                                                mineShowShu = mineShowShu + 1;
                                            }
                                            isSwitch = false;
                                            switchTime = DateTime.Now;
                                        }

                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without isNewGameType the index is not folded. In this mode the
                            // minimap and flick handlers clamp mapZuoBiao instead of wrapping it.
                            // The toggle rules and debounce are the same as in the wrapped path.
                            if (touches[0].Position.X > 320 && touches[0].Position.X < 320 + 480 &&
                                touches[0].Position.Y > 0 && touches[0].Position.Y < 480)
                            {
                                // The cell index is recomputed inline on every access. Any change
                                // to the conversion must be made in every copy so that the reads
                                // and writes hit the same cell.
                                if (leiGes[(int)((touches[0].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe), (int)(touches[0].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang != 1)
                                {
                                    if (leiGes[(int)((touches[0].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe), (int)(touches[0].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang == 0)
                                    {
                                        leiGes[(int)((touches[0].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe), (int)(touches[0].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang = 2;
                                        mineShowShu = mineShowShu - 1;
                                    }
                                    else if (leiGes[(int)((touches[0].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe), (int)(touches[0].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang == 2)
                                    {
                                        leiGes[(int)((touches[0].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe), (int)(touches[0].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang = 0;
                                        mineShowShu = mineShowShu + 1;
                                    }
                                    isSwitch = false;
                                    switchTime = DateTime.Now;
                                }
                            }
                            else if (touches[1].Position.X > 320 && touches[1].Position.X < 320 + 480 &&
                                touches[1].Position.Y > 0 && touches[1].Position.Y < 480)
                            {
                                if (leiGes[(int)((touches[1].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe), (int)(touches[1].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang != 1)
                                {
                                    if (leiGes[(int)((touches[1].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe), (int)(touches[1].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang == 0)
                                    {
                                        leiGes[(int)((touches[1].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe), (int)(touches[1].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang = 2;
                                        mineShowShu = mineShowShu - 1;
                                    }
                                    else if (leiGes[(int)((touches[1].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe), (int)(touches[1].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang == 2)
                                    {
                                        leiGes[(int)((touches[1].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe), (int)(touches[1].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang = 0;
                                        mineShowShu = mineShowShu + 1;
                                    }
                                    isSwitch = false;
                                    switchTime = DateTime.Now;
                                }

                            }
                            else if (touches.Count > 2)
                            {
                                if (touches[2].Position.X > 320 && touches[2].Position.X < 320 + 480 &&
                                    touches[2].Position.Y > 0 && touches[2].Position.Y < 480)
                                {
                                    if (leiGes[(int)((touches[2].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe), (int)(touches[2].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang != 1)
                                    {
                                        if (leiGes[(int)((touches[2].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe), (int)(touches[2].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang == 0)
                                        {
                                            leiGes[(int)((touches[2].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe), (int)(touches[2].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang = 2;
                                            mineShowShu = mineShowShu - 1;
                                        }
                                        else if (leiGes[(int)((touches[2].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe), (int)(touches[2].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang == 2)
                                        {
                                            leiGes[(int)((touches[2].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe), (int)(touches[2].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang = 0;
                                            mineShowShu = mineShowShu + 1;
                                        }
                                        isSwitch = false;
                                        switchTime = DateTime.Now;
                                    }

                                }
                                else if (touches.Count > 3)
                                {
                                    if (touches[3].Position.X > 320 && touches[3].Position.X < 320 + 480 &&
                                        touches[3].Position.Y > 0 && touches[3].Position.Y < 480)
                                    {
                                        if (leiGes[(int)((touches[3].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe), (int)(touches[3].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang != 1)
                                        {
                                            if (leiGes[(int)((touches[3].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe), (int)(touches[3].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang == 0)
                                            {
                                                leiGes[(int)((touches[3].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe), (int)(touches[3].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang = 2;
                                                mineShowShu = mineShowShu - 1;
                                            }
                                            else if (leiGes[(int)((touches[3].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe), (int)(touches[3].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang == 2)
                                            {
                                                leiGes[(int)((touches[3].Position.X - 320) / 60f + mapZuoBiao.X / diTuDianWeiJianGe), (int)(touches[3].Position.Y / 60f + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang = 0;
                                                mineShowShu = mineShowShu + 1;
                                            }
                                            isSwitch = false;
                                            switchTime = DateTime.Now;
                                        }

                                    }
                                }
                            }
                        }
                    }

                }
                // Gestures are drained only while isClear holds. A double tap sets isClear false,
                // which ends the loop and leaves any later queued gestures for a future frame. A
                // finger held in the side rectangle keeps the whole queue waiting until it is
                // lifted.
                while (TouchPanel.IsGestureAvailable && isClear)
                {
                    GestureSample sample = TouchPanel.ReadGesture();
                    switch (sample.GestureType)
                    {
                        case GestureType.Tap:
                            int leiX = 0;
                            int leiY = 0;
                            // The board test comes first and its bounds are exclusive, so a tap
                            // exactly on x 320 or y 0 falls through to the minimap and menu tests.
                            if (isClear && sample.Position.X > 320 && sample.Position.X < 320 + 480 && sample.Position.Y > 0 && sample.Position.Y < 480)
                            {
                                if (!isNewGameType)
                                {
                                    // Cells in state 2 ignore taps. The first accepted tap of a
                                    // game calls BuLei and then FenHao with that cell before
                                    // anything is revealed. It then marks the game as begun,
                                    // clears isWinTrue and starts the clock from now, so the
                                    // reveal below reads leiGes after that setup.
                                    if (isClear && leiGes[(int)((sample.Position.X - 320) / 60 + mapZuoBiao.X / diTuDianWeiJianGe), (int)(sample.Position.Y / 60 + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang != 2)
                                    {
                                        if (!isGameBegin)
                                        {
                                            BuLei((int)((sample.Position.X - 320) / 60 + mapZuoBiao.X / diTuDianWeiJianGe), (int)(sample.Position.Y / 60 + mapZuoBiao.Y / diTuDianWeiJianGe));
                                            FenHao();
                                            isGameBegin = true;
                                            isWinTrue = false;
                                            newGameTime = DateTime.Now;
                                        }
                                        // A state-0 cell becomes 1 and meiBeiFangShu drops by one.
                                        // A leiShu of 0 passes the cell to IsMineShuZero. A leiShu
                                        // of 9 calls GameOver and returns out of Update at once,
                                        // skipping IsWin, the clock, the isSwitch release and
                                        // base.Update for this frame. In every other case IsWin
                                        // runs.
                                        if (leiGes[(int)((sample.Position.X - 320) / 60 + mapZuoBiao.X / diTuDianWeiJianGe), (int)(sample.Position.Y / 60 + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang == 0)
                                        {
                                            leiGes[(int)((sample.Position.X - 320) / 60 + mapZuoBiao.X / diTuDianWeiJianGe), (int)(sample.Position.Y / 60 + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang = 1;
                                            meiBeiFangShu = meiBeiFangShu - 1;
                                            if (leiGes[(int)((sample.Position.X - 320) / 60 + mapZuoBiao.X / diTuDianWeiJianGe), (int)(sample.Position.Y / 60 + mapZuoBiao.Y / diTuDianWeiJianGe)].leiShu == 0)
                                            {
                                                IsMineShuZero((int)((sample.Position.X - 320) / 60 + mapZuoBiao.X / diTuDianWeiJianGe), (int)(sample.Position.Y / 60 + mapZuoBiao.Y / diTuDianWeiJianGe));
                                            }
                                            if (leiGes[(int)((sample.Position.X - 320) / 60 + mapZuoBiao.X / diTuDianWeiJianGe), (int)(sample.Position.Y / 60 + mapZuoBiao.Y / diTuDianWeiJianGe)].leiShu == 9)
                                            { GameOver(); return; }
                                            IsWin();
                                        }
                                        else if (leiGes[(int)((sample.Position.X - 320) / 60 + mapZuoBiao.X / diTuDianWeiJianGe), (int)(sample.Position.Y / 60 + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang == 1)
                                        {
                                            // Tapping a cell that is already in state 1 calls
                                            // KuaiShuFanPai with its coordinates instead of
                                            // revealing it.
                                            KuaiShuFanPai((int)((sample.Position.X - 320) / 60 + mapZuoBiao.X / diTuDianWeiJianGe), (int)(sample.Position.Y / 60 + mapZuoBiao.Y / diTuDianWeiJianGe));
                                        }
                                    }
                                }
                                else
                                {
                                    // In wrapped mode the reveal rules are the same, but the index
                                    // is folded into the board first. Example: row 11 on a
                                    // leiGeHanShu of 10 becomes row 1.
                                    leiX = (int)((sample.Position.X - 320) / 60 + mapZuoBiao.X / diTuDianWeiJianGe);
                                    leiY = (int)(sample.Position.Y / 60 + mapZuoBiao.Y / diTuDianWeiJianGe);
                                    if (leiX >= leiGeLieShu)
                                    {
                                        leiX = leiX - leiGeLieShu;
                                    }
                                    if (leiY >= leiGeHanShu)
                                    {
                                        leiY = leiY - leiGeHanShu;
                                    }
                                    if (isClear && leiGes[leiX, leiY].isBeiFang != 2)
                                    {
                                        if (!isGameBegin)
                                        {
                                            BuLei(leiX, leiY);
                                            FenHao();
                                            isGameBegin = true;
                                            isWinTrue = false;
                                            newGameTime = DateTime.Now;
                                        }
                                        if (leiGes[leiX, leiY].isBeiFang == 0)
                                        {
                                            leiGes[leiX, leiY].isBeiFang = 1;
                                            meiBeiFangShu = meiBeiFangShu - 1;
                                            if (leiGes[leiX, leiY].leiShu == 0)
                                            {
                                                IsMineShuZero(leiX, leiY);
                                            }
                                            if (leiGes[leiX, leiY].leiShu == 9)
                                            { GameOver(); return; }
                                            IsWin();
                                        }
                                        else if (leiGes[leiX, leiY].isBeiFang == 1)
                                        {
                                            KuaiShuFanPai(leiX, leiY);
                                        }
                                    }

                                }

                            }
                            else if (sample.Position.X >= diTuDianWeiZuoShangDian.X && sample.Position.X <= diTuDingWeiYouXiaDian.X &&
                                sample.Position.Y >= diTuDianWeiZuoShangDian.Y && sample.Position.Y <= diTuDingWeiYouXiaDian.Y)
                            {
                                // A tap in the minimap rectangle between diTuDianWeiZuoShangDian
                                // and diTuDingWeiYouXiaDian, edges included, moves the view. The
                                // tapped point ends up four cells in from the view's left and top
                                // edges, which is the middle of the board area, 480 / 60 = 8 cells
                                // wide.
                                if (isNewGameType)
                                {
                                    // Wrapped mode takes off the four-cell offset, then adds or
                                    // removes one board width if the result falls outside 0 to
                                    // leiGeLieShu * diTuDianWeiJianGe. Example with
                                    // diTuDianWeiJianGe 10 and 16 columns: a tap 20 units right of
                                    // the left edge gives 20 - 40 = -20, which wraps to 140. The
                                    // view then starts at column 14 and runs around to column 5.
                                    mapZuoBiao.X = sample.Position.X - diTuDianWeiZuoShangDian.X - 4 * diTuDianWeiJianGe;
                                    mapZuoBiao.Y = sample.Position.Y - diTuDianWeiZuoShangDian.Y - 4 * diTuDianWeiJianGe;
                                    if (mapZuoBiao.X < 0)
                                    {
                                        mapZuoBiao.X = mapZuoBiao.X + leiGeLieShu * diTuDianWeiJianGe;
                                    }
                                    else if (mapZuoBiao.X >= leiGeLieShu * diTuDianWeiJianGe)
                                    {
                                        mapZuoBiao.X = mapZuoBiao.X - leiGeLieShu * diTuDianWeiJianGe;
                                    }
                                    if (mapZuoBiao.Y < 0)
                                    {
                                        mapZuoBiao.Y = mapZuoBiao.Y + leiGeHanShu * diTuDianWeiJianGe;
                                    }
                                    else if (mapZuoBiao.Y >= leiGeHanShu * diTuDianWeiJianGe)
                                    {
                                        mapZuoBiao.Y = mapZuoBiao.Y - leiGeHanShu * diTuDianWeiJianGe;
                                    }
                                }
                                else
                                {
                                    // In clamped mode, if centring would push the view past the
                                    // right edge, the origin is pinned so exactly 8 columns stay
                                    // visible. If it would start before 0, it is pinned to 0.
                                    // Example with 16 columns and diTuDianWeiJianGe 10: a tap
                                    // offset of 130 gives 130 + 40 = 170 > 160, so mapZuoBiao.X
                                    // becomes 80 and columns 8 to 15 are shown.
                                    if (sample.Position.X - diTuDianWeiZuoShangDian.X + 4 * diTuDianWeiJianGe > leiGeLieShu * diTuDianWeiJianGe)
                                    {
                                        mapZuoBiao.X = (leiGeLieShu - 8) * diTuDianWeiJianGe;
                                    }
                                    else if (sample.Position.X - diTuDianWeiZuoShangDian.X - 4 * diTuDianWeiJianGe < 0)
                                    {
                                        mapZuoBiao.X = 0;
                                    }
                                    else
                                        mapZuoBiao.X = sample.Position.X - diTuDianWeiZuoShangDian.X - 4 * diTuDianWeiJianGe;
                                    // The same clamping is applied vertically against leiGeHanShu.
                                    if (sample.Position.Y - diTuDianWeiZuoShangDian.Y + 4 * diTuDianWeiJianGe > leiGeHanShu * diTuDianWeiJianGe)
                                    {
                                        mapZuoBiao.Y = (leiGeHanShu - 8) * diTuDianWeiJianGe;
                                    }
                                    else if (sample.Position.Y - diTuDianWeiZuoShangDian.Y - 4 * diTuDianWeiJianGe < 0)
                                    {
                                        mapZuoBiao.Y = 0;
                                    }
                                    else
                                        mapZuoBiao.Y = sample.Position.Y - diTuDianWeiZuoShangDian.Y - 4 * diTuDianWeiJianGe;
                                }
                            }
                            //菜单处理
                            else if (sample.Position.X >= 0f && sample.Position.X < 140f && sample.Position.Y >= 0 && sample.Position.Y < 80)
                            {
                                // The two menu buttons share a strip 140 pixels wide at the left.
                                // A tap at exactly y 80 matches neither of them.
                                ShowSettings();
                            }
                            else if (sample.Position.X >= 0f && sample.Position.X < 140f && sample.Position.Y > 80 && sample.Position.Y < 160)
                            {
                                ShowHelp();
                            }
                            break;
                        // A double tap on the board toggles a flag with the same 0-and-2 rules and
                        // mineShowShu counting as the path for several fingers, but only after the
                        // game has begun. A cell in state 1 matches neither branch and stays
                        // unchanged.
                        case GestureType.DoubleTap:
                            int flagLeiX = 0;
                            int flagLeiY = 0;
                            if (sample.Position.X > 320 && sample.Position.X < 320 + 480 &&
                                    sample.Position.Y > 0 && sample.Position.Y < 480 && isGameBegin)
                            {

                                if (isNewGameType)
                                {
                                    flagLeiX = (int)((sample.Position.X - 320) / 60 + mapZuoBiao.X / diTuDianWeiJianGe);
                                    flagLeiY = (int)(sample.Position.Y / 60 + mapZuoBiao.Y / diTuDianWeiJianGe);
                                    if (flagLeiX >= leiGeLieShu)
                                    {
                                        flagLeiX = flagLeiX - leiGeLieShu;
                                    }
                                    if (flagLeiY >= leiGeHanShu)
                                    {
                                        flagLeiY = flagLeiY - leiGeHanShu;
                                    }
                                    // Setting isClear false ends the gesture loop after this
                                    // double tap. The next frame's touch checks set it again once
                                    // the fingers lift or the first one is outside the side
                                    // rectangle.
                                    isClear = false;
                                    if (leiGes[flagLeiX, flagLeiY].isBeiFang == 0)
                                    {
                                        leiGes[flagLeiX, flagLeiY].isBeiFang = 2;
                                        mineShowShu = mineShowShu - 1;
                                    }
                                    else if (leiGes[flagLeiX, flagLeiY].isBeiFang == 2)
                                    {
                                        leiGes[flagLeiX, flagLeiY].isBeiFang = 0;
                                        mineShowShu = mineShowShu + 1;
                                    }
                                }
                                else
                                {
                                    isClear = false;
                                    if (leiGes[(int)((sample.Position.X - 320) / 60 + mapZuoBiao.X / diTuDianWeiJianGe), (int)(sample.Position.Y / 60 + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang == 0)
                                    {
                                        leiGes[(int)((sample.Position.X - 320) / 60 + mapZuoBiao.X / diTuDianWeiJianGe), (int)(sample.Position.Y / 60 + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang = 2;
                                        mineShowShu = mineShowShu - 1;

                                    }
                                    else if (leiGes[(int)((sample.Position.X - 320) / 60 + mapZuoBiao.X / diTuDianWeiJianGe), (int)(sample.Position.Y / 60 + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang == 2)
                                    {
                                        leiGes[(int)((sample.Position.X - 320) / 60 + mapZuoBiao.X / diTuDianWeiJianGe), (int)(sample.Position.Y / 60 + mapZuoBiao.Y / diTuDianWeiJianGe)].isBeiFang = 0;
                                        mineShowShu = mineShowShu + 1;

                                    }
                                }
                            }
                            break;
                        // A flick moves the view by its Delta, which XNA reports as the flick
                        // velocity, divided by 60 and scaled to minimap units. The move is
                        // opposite to Delta, so the board follows the finger. Example: Delta.X of
                        // -600 with diTuDianWeiJianGe 10 adds 100 to mapZuoBiao.X, which is 10
                        // cells.
                        case GestureType.Flick:
                            if (isNewGameType)
                            {
                                if (sample.Position.X > 320 && sample.Position.X < 320 + 480 &&
                                    sample.Position.Y > 0 && sample.Position.Y < 480)
                                {
                                    mapZuoBiao.X = mapZuoBiao.X - sample.Delta.X / 60 * diTuDianWeiJianGe;
                                    mapZuoBiao.Y = mapZuoBiao.Y - sample.Delta.Y / 60 * diTuDianWeiJianGe;
                                    // Wrapped mode adds or removes one board width when the moved
                                    // origin leaves the range 0 to one board.
                                    if (mapZuoBiao.X < 0)
                                    {
                                        mapZuoBiao.X = mapZuoBiao.X + leiGeLieShu * diTuDianWeiJianGe;
                                    }
                                    else if (mapZuoBiao.X >= leiGeLieShu * diTuDianWeiJianGe)
                                    {
                                        mapZuoBiao.X = mapZuoBiao.X - leiGeLieShu * diTuDianWeiJianGe;
                                    }
                                    if (mapZuoBiao.Y < 0)
                                    {
                                        mapZuoBiao.Y = mapZuoBiao.Y + leiGeHanShu * diTuDianWeiJianGe;
                                    }
                                    else if (mapZuoBiao.Y >= leiGeHanShu * diTuDianWeiJianGe)
                                    {
                                        mapZuoBiao.Y = mapZuoBiao.Y - leiGeHanShu * diTuDianWeiJianGe;
                                    }
                                }
                            }
                            else
                            {
                                // In clamped mode only flicks on the board move the view, but the
                                // clamp to 0 and to (count - 8) cells runs for every flick.
                                if (sample.Position.X > 320 && sample.Position.X < 320 + 480 &&
                                sample.Position.Y > 0 && sample.Position.Y < 480)
                                {
                                    mapZuoBiao.X = mapZuoBiao.X - sample.Delta.X / 60 * diTuDianWeiJianGe;
                                    mapZuoBiao.Y = mapZuoBiao.Y - sample.Delta.Y / 60 * diTuDianWeiJianGe;
                                }
                                if (mapZuoBiao.X < 0)
                                {
                                    mapZuoBiao.X = 0;
                                }
                                if (mapZuoBiao.Y < 0)
                                {
                                    mapZuoBiao.Y = 0;
                                }
                                if (mapZuoBiao.Y > (leiGeHanShu - 8) * diTuDianWeiJianGe)
                                {
                                    mapZuoBiao.Y = (leiGeHanShu - 8) * diTuDianWeiJianGe;
                                }
                                if (mapZuoBiao.X > (leiGeLieShu - 8) * diTuDianWeiJianGe)
                                {
                                    mapZuoBiao.X = (leiGeLieShu - 8) * diTuDianWeiJianGe;
                                }
                            }
                            break;
                    }
                }

                // gameTimeShu is gameTimeShu2 plus the seconds since newGameTime. Example: 12.5
                // plus 40 seconds gives 52.5. It stops updating once it goes past 999. For
                // gameType 7 GameOver runs after 300 seconds, and for gameType 8 it runs at 999
                // seconds.
                if (isGameBegin && isInGame)
                {
                    if (gameTimeShu <= 999)
                    {
                        gameTimeShu = gameTimeShu2 + (DateTime.Now.Ticks - newGameTime.Ticks) / (float)TimeSpan.TicksPerSecond;
                        if (gameTimeShu > 300 && gameType == 7)
                        {
                            GameOver();
                        }
                        else if (gameTimeShu >= 999 && gameType == 8)
                        {
                            GameOver();
                        }
                    }
                }
            }
            else if (isGameOver)
            {
                // On the game-over screen, the back button and the left button (x 150 to 350, y
                // 360 to 420) both call LoadContent. The right button (x 450 to 650, same rows)
                // exits.
                if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                {
                    LoadContent();
                }
                // Gestures other than taps are read and dropped, so the queue is emptied every
                // frame on this screen.
                while (TouchPanel.IsGestureAvailable)
                {
                    GestureSample
                        sample = TouchPanel.ReadGesture();
                    switch (sample.GestureType)
                    {
                        case GestureType.Tap:
                            if (sample.Position.X > 150 && sample.Position.X < 150 + 200 && sample.Position.Y > 360 && sample.Position.Y < 360 + 60)
                            {
                                //新游戏
                                LoadContent();
                            }
                            else if (sample.Position.X > 450 && sample.Position.X < 450 + 200 && sample.Position.Y > 360 && sample.Position.Y < 360 + 60)
                            {
                                this.Exit();
                            }
                            break;

                    }
                }

            }
            else if (isHelp)
            {
                // On the help screen, back first closes the record view when isRecordShow is set.
                // Otherwise it returns to play and resets newGameTime, so the elapsed part of the
                // clock counts from now.
                if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed && isRecordShow == false)
                {
                    isHelp = false;
                    isRecordShow = false;
                    isInGame = true;
                    newGameTime = DateTime.Now;
                }
                else if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed && isRecordShow == true)
                {
                    isRecordShow = false;
                }
                while (TouchPanel.IsGestureAvailable)
                {
                    GestureSample
                        sample = TouchPanel.ReadGesture();

                    switch (sample.GestureType)
                    {
                        case GestureType.Tap:
                            // The bottom row has four 200-pixel buttons at y 360 to 480. From the
                            // right they return to play, call Load, call Save, and toggle
                            // isRecordShow. Load and Save do nothing while Guide.IsTrialMode is
                            // true.
                            if (sample.Position.X > 600 && sample.Position.X < 600 + 200 &&
                                sample.Position.Y > 360 && sample.Position.Y < 360 + 120)
                            {
                                isHelp = false;
                                isRecordShow = false;
                                isInGame = true;
                                newGameTime = DateTime.Now;
                            }
                            else if (sample.Position.X > 400 && sample.Position.X < 400 + 200 &&
                                sample.Position.Y > 360 && sample.Position.Y < 360 + 120)
                            {
                                if (!Guide.IsTrialMode)
                                {
                                    Load();
                                }
                            }
                            else if (sample.Position.X > 200 && sample.Position.X < 200 + 200 &&
                                sample.Position.Y > 360 && sample.Position.Y < 360 + 120)
                            {
                                if (!Guide.IsTrialMode)
                                {
                                    Save();
                                }
                            }
                            else if (sample.Position.X > 0 && sample.Position.X < 0 + 200 &&
                                sample.Position.Y > 360 && sample.Position.Y < 360 + 120)
                            {
                                if (!isRecordShow)
                                {
                                    isRecordShow = true;
                                }
                                else
                                {
                                    isRecordShow = false;
                                }
                            }
                            break;
                    }

                }
            }
            else if (isSetting)
            {
                // On the settings screen, back returns to play and restarts the elapsed clock
                // without applying any pending choice.
                if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                {
                    isSetting = false;
                    isInGame = true;
                    newGameTime = DateTime.Now;
                }
                while (TouchPanel.IsGestureAvailable)
                {
                    GestureSample
                        sample = TouchPanel.ReadGesture();

                    switch (sample.GestureType)
                    {
                        case GestureType.Tap:
                            // The right column (x 600 to 800) holds two buttons. y 360 to 480
                            // returns to play without applying, and y 240 to 360 applies the
                            // choices. In trial mode, apply instead opens an OK/Cancel message box
                            // whose result goes to PromptPurchase.
                            if (sample.Position.X > 600 && sample.Position.X < 600 + 200 &&
                                sample.Position.Y > 360 && sample.Position.Y < 360 + 120)
                            {
                                isSetting = false;
                                isInGame = true;
                                newGameTime = DateTime.Now;
                            }
                            else if (sample.Position.X > 600 && sample.Position.X < 600 + 200 &&
                                sample.Position.Y > 240 && sample.Position.Y < 240 + 120)
                            {
                                if (!Guide.IsTrialMode)
                                {
                                    #region
                                    // A pending type change with no view change stores zsGameType
                                    // and calls LoadContent; otherwise the first else leaves the
                                    // screen. When both are pending, the second block sets the
                                    // view, calls LoadMineImage, stores the type and reloads;
                                    // otherwise its else also leaves the screen. The last block
                                    // applies zsGameViewType again whenever a view change is
                                    // pending. isSettingTrue and isSettingView are not reset in
                                    // this branch.
                                    if (isSettingTrue && !isSettingView)
                                    {
                                        gameType = zsGameType;
                                        LoadContent();
                                    }
                                    else
                                    {
                                        isSetting = false;
                                        isInGame = true;
                                        newGameTime = DateTime.Now;
                                    }
                                    if (isSettingTrue && isSettingView)
                                    {
                                        gameViewType = zsGameViewType;
                                        LoadMineImage();
                                        gameType = zsGameType;
                                        LoadContent();
                                    }
                                    else
                                    {
                                        isSetting = false;
                                        isInGame = true;
                                        newGameTime = DateTime.Now;
                                    }
                                    if (isSettingView)
                                    {
                                        gameViewType = zsGameViewType;
                                        LoadMineImage();
                                    }
                                    #endregion
                                }
                                else
                                {
                                    // The index 0 passed with this list makes OK the default
                                    // button.
                                    List<string> buttons = new List<string>();

                                    buttons.Add("OK");
                                    buttons.Add("Cancel");

                                    Guide.BeginShowMessageBox(" ",
                                        "Click OK to buy the game.",
                                        buttons, 0,
                                        MessageBoxIcon.None,
                                        new AsyncCallback(PromptPurchase),
                                        null);
                                }

                            }
                            else if (sample.Position.X > 0 && sample.Position.X < 0 + 200 &&
                                sample.Position.Y > 120 && sample.Position.Y < 120 + 120)
                            {
                                // The left three columns of 200 by 120 buttons pick zsGameType
                                // column by column. x 0 to 200 gives 1, 2 and 3 for the rows
                                // starting at y 120, 240 and 360, x 200 to 400 gives 4 to 6, and x
                                // 400 to 600 gives 7 to 9. A type that differs from gameType sets
                                // isSettingTrue. Picking the current type again does not clear it,
                                // so an earlier change stays pending.
                                if (gameType != 1)
                                {
                                    isSettingTrue = true;
                                }

                                zsGameType = 1;
                            }
                            else if (sample.Position.X > 0 && sample.Position.X < 0 + 200 &&
                                sample.Position.Y > 240 && sample.Position.Y < 240 + 120)
                            {
                                if (gameType != 2)
                                {
                                    isSettingTrue = true;
                                }

                                zsGameType = 2;

                            }
                            else if (sample.Position.X > 0 && sample.Position.X < 0 + 200 &&
                                sample.Position.Y > 360 && sample.Position.Y < 360 + 120)
                            {
                                if (gameType != 3)
                                {
                                    isSettingTrue = true;
                                }

                                zsGameType = 3;

                            }
                            else if (sample.Position.X > 200 && sample.Position.X < 200 + 200 &&
                                sample.Position.Y > 120 && sample.Position.Y < 120 + 120)
                            {
                                if (gameType != 4)
                                {
                                    isSettingTrue = true;
                                }

                                zsGameType = 4;
                            }
                            else if (sample.Position.X > 200 && sample.Position.X < 200 + 200 &&
                                sample.Position.Y > 240 && sample.Position.Y < 240 + 120)
                            {
                                if (gameType != 5)
                                {
                                    isSettingTrue = true;
                                }

                                zsGameType = 5;
                            }
                            else if (sample.Position.X > 200 && sample.Position.X < 200 + 200 &&
                                sample.Position.Y > 360 && sample.Position.Y < 360 + 120)
                            {
                                if (gameType != 6)
                                {
                                    isSettingTrue = true;
                                }

                                zsGameType = 6;
                            }
                            else if (sample.Position.X > 400 && sample.Position.X < 400 + 200 &&
                                sample.Position.Y > 120 && sample.Position.Y < 120 + 120)
                            {
                                if (gameType != 7)
                                {
                                    isSettingTrue = true;
                                }

                                zsGameType = 7;
                            }
                            else if (sample.Position.X > 400 && sample.Position.X < 400 + 200 &&
                                sample.Position.Y > 240 && sample.Position.Y < 240 + 120)
                            {
                                if (gameType != 8)
                                {
                                    isSettingTrue = true;
                                }

                                zsGameType = 8;
                            }
                            else if (sample.Position.X > 400 && sample.Position.X < 400 + 200 &&
                                sample.Position.Y > 360 && sample.Position.Y < 360 + 120)
                            {
                                if (gameType != 9)
                                {
                                    isSettingTrue = true;
                                }

                                zsGameType = 9;
                            }

                            // The view choice is a separate if, tested after the type chain. At x
                            // 600 to 800, y 0 to 120 picks view 1 and y 120 to 240 picks view 2.
                            // isSettingView is set when the choice differs from gameViewType.
                            if (sample.Position.X > 600 && sample.Position.X < 600 + 200 &&
                                sample.Position.Y > 0 && sample.Position.Y < 0 + 120)
                            {
                                if (gameViewType != 1)
                                {
                                    isSettingView = true;
                                }
                                zsGameViewType = 1;
                            }
                            else if (sample.Position.X > 600 && sample.Position.X < 600 + 200 &&
                                sample.Position.Y > 120 && sample.Position.Y < 120 + 120)
                            {
                                if (gameViewType != 2)
                                {
                                    isSettingView = true;
                                }
                                zsGameViewType = 2;
                            }
                            break;
                    }

                }
            }
            else if (!isInGame)
            {
                // This branch runs when no screen flag is set. gameTimeShu2 holds the seconds
                // since newGameTime, and once 0.5 seconds have passed isGameOver is set, so the
                // next frame shows the game-over screen. Example: 0.3 seconds leaves the flag
                // unset, and 0.6 seconds sets it.
                gameTimeShu2 = (DateTime.Now.Ticks - newGameTime.Ticks) / (float)TimeSpan.TicksPerSecond;
                if (gameTimeShu2 >= 0.5)
                {
                    isGameOver = true;
                }
            }

            // This releases the debounce on every screen. Once more than 0.2 seconds have passed
            // since switchTime, isSwitch becomes true again. Example: a toggle at 1.00 s blocks
            // every frame up to 1.20 s, and the first frame after that sets isSwitch, so the frame
            // after it may toggle again.
            if (((DateTime.Now.Ticks - switchTime.Ticks) / (float)TimeSpan.TicksPerSecond) > 0.2 && isSwitch == false)
            {
                isSwitch = true;
            }
            // base.Update lets the XNA Game update its components. It is skipped on the early
            // return that follows a revealed leiShu of 9.
            base.Update(gameTime);
        }
    }
}
