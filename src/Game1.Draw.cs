/*
 * Draws one frame of the minesweeper game in a single SpriteBatch pass and picks one of three
 * screens by flag priority: isHelp first, then isSetting, otherwise the play screen. The help
 * screen shows a row of buttons and, when isRecordShow is set, a panel of stored best results for
 * every mode. The settings screen lays out a grid of 200x120 cells and marks the current choices
 * with cover2Tu from zsGameType and zsGameViewType. The play screen draws the side images and
 * counters, a 9-by-9 window of 60-pixel tiles read from leiGes at the scroll position mapZuoBiao,
 * a colored minimap of the whole board with a cover box for that window, and a results overlay
 * when isGameOver is set. The method only reads fields and textures and assigns nothing outside
 * its own locals.
 */
namespace NewMinesweeping
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// The framework calls this each frame. Sprites are drawn in the order they are submitted
        /// between Begin and End, so the order of the blocks below is the stacking order:
        /// backgrounds first, then tiles, then the minimap and its cover, then any overlay on top.
        /// </summary>
        protected override void Draw(Microsoft.Xna.Framework.GameTime gameTime)
        {
            // The previous frame's pixels stay on the back buffer unless cleared; the cornflower
            // blue shows only where no texture below covers the 800x480 area.
            GraphicsDevice.Clear(Microsoft.Xna.Framework.Color.CornflowerBlue);

            // One Begin/End pair wraps all three screens, and the method has no early return, so
            // End is always reached. A return added before End would leave the batch open, and the
            // next frame's Begin would throw.
            spriteBatch.Begin();
            // isHelp is tested before isSetting, so when both are true only the help screen is
            // drawn and the settings screen stays hidden.
            if (isHelp)
            {
                // The background is drawn first and helpJieMingTu second at the same origin, so
                // the help image lies on top of the background.
                spriteBatch.Draw(
                    backGround,
                    new Microsoft.Xna.Framework.Vector2(0, 0),
                    Microsoft.Xna.Framework.Color.White);
                // Native-size draw at (0,0) with a White tint, so the texture keeps its own colors
                // and size; nothing stretches it to the screen.
                spriteBatch.Draw(
                    helpJieMingTu,
                    new Microsoft.Xna.Framework.Vector2(0, 0),
                    Microsoft.Xna.Framework.Color.White);
                #region 在帮助界面上方画出来帮助、设置的按钮
                // The bottom strip of the screen is split into four 200x120 cells starting at x 0,
                // 200, 400 and 600, all at y 360. Each box is inset 3 pixels on every side, giving
                // 194x114 with a 6-pixel gap between neighbors; this box is the cell at x 200.
                spriteBatch.Draw(
                    whiteTu,
                    new Microsoft.Xna.Framework.Rectangle(203, 363, 194, 114),
                    Microsoft.Xna.Framework.Color.Blue);
                // Text is centered in its 200x120 cell: x = cellLeft + (200 - width) / 2 and y =
                // 360 + (120 - height) / 2. For a label 80 wide and 40 high, x = 200 + 60 = 260
                // and y = 360 + 40 = 400. The label string appears three times in the call, so
                // renaming a button means changing all three.
                spriteBatch.DrawString(
                    gameFont,
                    "Save",//探测字符串多大，然后设定位置
                    new Microsoft.Xna.Framework.Vector2(200 + (200 - gameFont.MeasureString("Save").X) / 2, 360 + (120 - gameFont.MeasureString("Save").Y) / 2),
                    Microsoft.Xna.Framework.Color.White);
                // Third cell, left edge 400; the 3-pixel inset gives the box its origin at 403.
                spriteBatch.Draw(
                    whiteTu,
                    new Microsoft.Xna.Framework.Rectangle(403, 363, 194, 114),
                    Microsoft.Xna.Framework.Color.Blue);
                // Same centering rule with cell left 400; a label 100 wide starts at 400 + 50 =
                // 450.
                spriteBatch.DrawString(
                    gameFont,
                    "Load",//探测字符串多大，然后设定位置
                    new Microsoft.Xna.Framework.Vector2(400 + (200 - gameFont.MeasureString("Load").X) / 2, 360 + (120 - gameFont.MeasureString("Load").Y) / 2),
                    Microsoft.Xna.Framework.Color.White);
                // Last cell in the row, x 600 to 800, inset to 603..797.
                spriteBatch.Draw(
                    whiteTu,
                    new Microsoft.Xna.Framework.Rectangle(603, 363, 194, 114),
                    Microsoft.Xna.Framework.Color.Blue);
                // Centered in the cell at x 600; the vertical formula is the same as for the other
                // buttons, so every label in the row shares one baseline only when their measured
                // heights match.
                spriteBatch.DrawString(
                    gameFont,
                    "Cancel",//探测字符串多大，然后设定位置
                    new Microsoft.Xna.Framework.Vector2(600 + (200 - gameFont.MeasureString("Cancel").X) / 2, 360 + (120 - gameFont.MeasureString("Cancel").Y) / 2),
                    Microsoft.Xna.Framework.Color.White);
                #endregion
                // isRecordShow decides two things: the Record button's colors are swapped (white
                // box with blue text instead of blue box with white text), and the records panel
                // is drawn above the button row.
                if (isRecordShow)
                {
                    // Record button box in the first cell; its left edge is 0 + 3.
                    spriteBatch.Draw(
                        whiteTu,
                        new Microsoft.Xna.Framework.Rectangle(3, 363, 194, 114),
                        Microsoft.Xna.Framework.Color.White);
                    // The cell starts at x 0, so the text x is just (200 - width) / 2 with no cell
                    // offset added.
                    spriteBatch.DrawString(
                        gameFont,
                        "Record",//探测字符串多大，然后设定位置
                        new Microsoft.Xna.Framework.Vector2((200 - gameFont.MeasureString("Record").X) / 2, 360 + (120 - gameFont.MeasureString("Record").Y) / 2),
                        Microsoft.Xna.Framework.Color.Blue);
                    // Records panel: 700x300 starting at (50,30), so it ends at (750,330) and
                    // stays clear of the button row that begins at y 363.
                    spriteBatch.Draw(
                        whiteTu,
                        new Microsoft.Xna.Framework.Rectangle(50, 30, 700, 300),
                        Microsoft.Xna.Framework.Color.White);
                    // Nine rows follow, 30 pixels apart from y 45 to y 285. Each row draws a label
                    // with its best value at x 70 and a second value at x 400. AppendFormat on a
                    // new StringBuilder followed by ToString yields the same text as
                    // string.Format, with {0} taking the value's default ToString.
                    spriteBatch.DrawString(//显示初级难度的速度记录
                        settingFont,
                        new System.Text.StringBuilder().AppendFormat("Beginner: {0}", chuJiFast).ToString(),
                        new Microsoft.Xna.Framework.Vector2(70, 45),
                        Microsoft.Xna.Framework.Color.Black);
                    // chuJiTime is printed with its own ToString, so its format follows that
                    // type's default; the game-over panel instead builds Year-Month-Day text from
                    // the same field.
                    spriteBatch.DrawString(//显示初级难度的时间记录
                        settingFont,
                        chuJiTime.ToString(),
                        new Microsoft.Xna.Framework.Vector2(400, 45),
                        Microsoft.Xna.Framework.Color.Black);
                    // Second row, 30 pixels below the first at y 75; the spacing is fixed by hand,
                    // so a larger settingFont would make rows overlap.
                    spriteBatch.DrawString(
                       settingFont,
                       new System.Text.StringBuilder().AppendFormat("Intermediate: {0}", zhongJiFast).ToString(),
                       new Microsoft.Xna.Framework.Vector2(70, 75),
                       Microsoft.Xna.Framework.Color.Black);//中级
                    // Right column at x 400, same y as its label so the pair reads as one row.
                    spriteBatch.DrawString(
                        settingFont,
                        zhongJiTime.ToString(),
                        new Microsoft.Xna.Framework.Vector2(400, 75),
                        Microsoft.Xna.Framework.Color.Black);
                    // Third row at y 105.
                    spriteBatch.DrawString(
                      settingFont,
                      new System.Text.StringBuilder().AppendFormat("Expert: {0}", gaoJiFast).ToString(),
                      new Microsoft.Xna.Framework.Vector2(70, 105),
                      Microsoft.Xna.Framework.Color.Black);//高级
                    // x 400 leaves 330 pixels for the label plus value; a longer text would run
                    // into this column.
                    spriteBatch.DrawString(
                        settingFont,
                        gaoJiTime.ToString(),
                        new Microsoft.Xna.Framework.Vector2(400, 105),
                        Microsoft.Xna.Framework.Color.Black);
                    // Fourth row at y 135.
                    spriteBatch.DrawString(
                      settingFont,
                      new System.Text.StringBuilder().AppendFormat("Easy: {0}", easyFast).ToString(),
                      new Microsoft.Xna.Framework.Vector2(70, 135),
                      Microsoft.Xna.Framework.Color.Black);//简单
                    // Paired with the Easy label above.
                    spriteBatch.DrawString(
                        settingFont,
                        easyTime.ToString(),
                        new Microsoft.Xna.Framework.Vector2(400, 135),
                        Microsoft.Xna.Framework.Color.Black);
                    // Fifth row at y 165.
                    spriteBatch.DrawString(
                      settingFont,
                      new System.Text.StringBuilder().AppendFormat("Normal: {0}", normalFast).ToString(),
                      new Microsoft.Xna.Framework.Vector2(70, 165),
                      Microsoft.Xna.Framework.Color.Black);//适中
                    // Paired with the Normal label above.
                    spriteBatch.DrawString(
                        settingFont,
                        normalTime.ToString(),
                        new Microsoft.Xna.Framework.Vector2(400, 165),
                        Microsoft.Xna.Framework.Color.Black);
                    // Sixth row at y 195, the last of the rows that show a Fast value.
                    spriteBatch.DrawString(
                      settingFont,
                      new System.Text.StringBuilder().AppendFormat("Difficult: {0}", difficultFast).ToString(),
                      new Microsoft.Xna.Framework.Vector2(70, 195),
                      Microsoft.Xna.Framework.Color.Black);//困难
                    // Paired with the Difficult label above.
                    spriteBatch.DrawString(
                        settingFont,
                        difficultTime.ToString(),
                        new Microsoft.Xna.Framework.Vector2(400, 195),
                        Microsoft.Xna.Framework.Color.Black);
                    // The three Arcade rows show modl1High, modl2High and modl3High instead of
                    // Fast values; these are the same fields the game-over panel lists as Best for
                    // gameType 7, 8 and 9.
                    spriteBatch.DrawString(
                      settingFont,
                      new System.Text.StringBuilder().AppendFormat("Arcade1: {0}", modl1High).ToString(),
                      new Microsoft.Xna.Framework.Vector2(70, 225),
                      Microsoft.Xna.Framework.Color.Black);//休闲1
                    // Paired with the Arcade1 label above; this is the same value shown as Date on
                    // the game-over panel for gameType 7.
                    spriteBatch.DrawString(
                        settingFont,
                        modl1Time.ToString(),
                        new Microsoft.Xna.Framework.Vector2(400, 225),
                        Microsoft.Xna.Framework.Color.Black);
                    // Eighth row at y 255.
                    spriteBatch.DrawString(
                      settingFont,
                      new System.Text.StringBuilder().AppendFormat("Arcade2: {0}", modl2High).ToString(),
                      new Microsoft.Xna.Framework.Vector2(70, 255),
                      Microsoft.Xna.Framework.Color.Black);//休闲2
                    // Paired with the Arcade2 label above.
                    spriteBatch.DrawString(
                        settingFont,
                        modl2Time.ToString(),
                        new Microsoft.Xna.Framework.Vector2(400, 255),
                        Microsoft.Xna.Framework.Color.Black);
                    // Last row at y 285; with a settingFont about 30 pixels high it ends near the
                    // panel's bottom edge at 330.
                    spriteBatch.DrawString(
                      settingFont,
                      new System.Text.StringBuilder().AppendFormat("Arcade3: {0}", modl3High).ToString(),
                      new Microsoft.Xna.Framework.Vector2(70, 285),
                      Microsoft.Xna.Framework.Color.Black);//休闲3
                    // Paired with the Arcade3 label above.
                    spriteBatch.DrawString(
                        settingFont,
                        modl3Time.ToString(),
                        new Microsoft.Xna.Framework.Vector2(400, 285),
                        Microsoft.Xna.Framework.Color.Black);
                }
                else
                {
                    // Unselected Record button: same box and text position as the selected form,
                    // with the colors swapped back to blue box and white text.
                    spriteBatch.Draw(
                        whiteTu,
                        new Microsoft.Xna.Framework.Rectangle(3, 363, 194, 114),
                        Microsoft.Xna.Framework.Color.Blue);
                    // Same centering as in the selected form; only the color argument differs
                    // between the two branches.
                    spriteBatch.DrawString(
                        gameFont,
                        "Record",//探测字符串多大，然后设定位置
                        new Microsoft.Xna.Framework.Vector2((200 - gameFont.MeasureString("Record").X) / 2, 360 + (120 - gameFont.MeasureString("Record").Y) / 2),
                        Microsoft.Xna.Framework.Color.White);
                }
            }
            else if (isSetting)
            {
                // The settings screen does not use backGround; whiteTu stretched to 800x480 with a
                // black tint fills the frame, and that black shows through the 6-pixel gaps
                // between the inset tiles.
                spriteBatch.Draw(
                    whiteTu,
                    new Microsoft.Xna.Framework.Rectangle(
                        0,
                        0,
                        800,
                        480),
                    Microsoft.Xna.Framework.Color.Black);
                #region 画出13个部分
                // Grid of 200x120 cells, 4 columns by 4 rows, each tile inset 3 pixels. Columns 0
                // to 2 each hold a group header in row 0 and three modes in rows 1 to 3, one tint
                // per column; column 3 holds the two view-type images, OK and Cancel.
                spriteBatch.Draw(
                    whiteTu,
                    new Microsoft.Xna.Framework.Rectangle(3, 3, 194, 114),
                    new Microsoft.Xna.Framework.Color(27, 160, 225));
                // Headers use gameFont and are centered on both axes; the mode tiles below use
                // settingFont, start 20 pixels into the cell and are centered only vertically.
                spriteBatch.DrawString(
                    gameFont,
                    "Classic",//探测字符串多大，然后设定位置
                    new Microsoft.Xna.Framework.Vector2((200 - gameFont.MeasureString("Classic").X) / 2, (120 - gameFont.MeasureString("Classic").Y) / 2),
                    Microsoft.Xna.Framework.Color.White);
                // Row 1 of column 0, from y 120; inset gives y 123.
                spriteBatch.Draw(
                    whiteTu,
                    new Microsoft.Xna.Framework.Rectangle(3, 123, 194, 114),
                    new Microsoft.Xna.Framework.Color(27, 160, 225));
                // For a multi-line string MeasureString returns the height of all lines, so y =
                // 120 + (120 - height) / 2 centers the whole block: a block 90 pixels high starts
                // at 135.
                spriteBatch.DrawString(
                    settingFont,
                    "Beginner\n9x9  \n10 mines",//探测字符串多大，然后设定位置
                    new Microsoft.Xna.Framework.Vector2(20, 120 + (120 - settingFont.MeasureString("Beginner\n9x9  \n10 mines").Y) / 2),
                    Microsoft.Xna.Framework.Color.White);
                // Row 2 of column 0, from y 240.
                spriteBatch.Draw(
                    whiteTu,
                    new Microsoft.Xna.Framework.Rectangle(3, 243, 194, 114),
                    new Microsoft.Xna.Framework.Color(27, 160, 225));
                // Vertical centering is relative to the row top 240; x stays at 20 so all mode
                // labels in the column share a left edge.
                spriteBatch.DrawString(
                    settingFont,
                    "Intermediate\n16x16  \n40 mines",//探测字符串多大，然后设定位置
                    new Microsoft.Xna.Framework.Vector2(20, 240 + (120 - settingFont.MeasureString("Intermediate\n16x16  \n40 mines").Y) / 2),
                    Microsoft.Xna.Framework.Color.White);
                // Row 3 of column 0, the bottom row from y 360.
                spriteBatch.Draw(
                    whiteTu,
                    new Microsoft.Xna.Framework.Rectangle(3, 363, 194, 114),
                    new Microsoft.Xna.Framework.Color(27, 160, 225));
                // Same pattern with row top 360; a block taller than 120 pixels would give a y
                // above 360 and spill into the row above.
                spriteBatch.DrawString(
                    settingFont,
                    "Expert\n30x16  \n99 mines",//探测字符串多大，然后设定位置
                    new Microsoft.Xna.Framework.Vector2(20, 360 + (120 - settingFont.MeasureString("Expert\n30x16  \n99 mines").Y) / 2),
                    Microsoft.Xna.Framework.Color.White);
                // Column 1 starts at x 200 and uses its own tint for its header and three mode
                // tiles.
                spriteBatch.Draw(
                    whiteTu,
                    new Microsoft.Xna.Framework.Rectangle(203, 3, 194, 114),
                    new Microsoft.Xna.Framework.Color(241, 150, 9));
                // Header centered in the cell at x 200 with the row top at 0.
                spriteBatch.DrawString(
                    gameFont,
                    "New",//探测字符串多大，然后设定位置
                    new Microsoft.Xna.Framework.Vector2(200 + (200 - gameFont.MeasureString("New").X) / 2, (120 - gameFont.MeasureString("New").Y) / 2),
                    Microsoft.Xna.Framework.Color.White);
                // Column 1, row 1.
                spriteBatch.Draw(
                    whiteTu,
                    new Microsoft.Xna.Framework.Rectangle(203, 123, 194, 114),
                    new Microsoft.Xna.Framework.Color(241, 150, 9));
                // Mode labels in column 1 start at x 220, the cell left 200 plus the same 20-pixel
                // indent used in column 0.
                spriteBatch.DrawString(
                    settingFont,
                    "Easy\n30x16  \n99 mines",//探测字符串多大，然后设定位置
                    new Microsoft.Xna.Framework.Vector2(220, 120 + (120 - settingFont.MeasureString("Easy\n30x16  \n99 mines").Y) / 2),
                    Microsoft.Xna.Framework.Color.White);
                // Column 1, row 2.
                spriteBatch.Draw(
                    whiteTu,
                    new Microsoft.Xna.Framework.Rectangle(203, 243, 194, 114),
                    new Microsoft.Xna.Framework.Color(241, 150, 9));
                // The height that centers this block comes from the MeasureString call, so the
                // drawn text and the measured text must have the same number of lines for the
                // block to sit in the middle.
                spriteBatch.DrawString(
                    settingFont,
                    "Normal\n13x13  \n49 mines",//探测字符串多大，然后设定位置
                    new Microsoft.Xna.Framework.Vector2(220, 240 + (120 - settingFont.MeasureString("Noraml\n13x13  \n49 mines").Y) / 2),
                    Microsoft.Xna.Framework.Color.White);
                // Column 1, row 3.
                spriteBatch.Draw(
                    whiteTu,
                    new Microsoft.Xna.Framework.Rectangle(203, 363, 194, 114),
                    new Microsoft.Xna.Framework.Color(241, 150, 9));
                // Bottom tile of column 1, centered from row top 360.
                spriteBatch.DrawString(
                    settingFont,
                    "Difficult\n22x22  \n135 mines",//探测字符串多大，然后设定位置
                    new Microsoft.Xna.Framework.Vector2(220, 360 + (120 - settingFont.MeasureString("Difficult\n22x22  \n135 mines").Y) / 2),
                    Microsoft.Xna.Framework.Color.White);
                // Column 2 starts at x 400 with its own tint.
                spriteBatch.Draw(
                    whiteTu,
                    new Microsoft.Xna.Framework.Rectangle(403, 3, 194, 114),
                    new Microsoft.Xna.Framework.Color(189, 216, 149));
                // Header centered at cell left 400.
                spriteBatch.DrawString(
                    gameFont,
                    "Arcade",//探测字符串多大，然后设定位置
                    new Microsoft.Xna.Framework.Vector2(400 + (200 - gameFont.MeasureString("Arcade").X) / 2, (120 - gameFont.MeasureString("Arcade").Y) / 2),
                    Microsoft.Xna.Framework.Color.White);
                // Column 2, row 1.
                spriteBatch.Draw(
                    whiteTu,
                    new Microsoft.Xna.Framework.Rectangle(403, 123, 194, 114),
                    new Microsoft.Xna.Framework.Color(189, 216, 149));
                // Mode labels in column 2 start at x 420 and carry a third line with a number of
                // seconds.
                spriteBatch.DrawString(
                    settingFont,
                    "Classic 8x8  \n8 mines \n300 seconds",//探测字符串多大，然后设定位置
                    new Microsoft.Xna.Framework.Vector2(420, 120 + (120 - settingFont.MeasureString("Classic 8x8  \n8 mines \n300 seconds").Y) / 2),
                    Microsoft.Xna.Framework.Color.White);
                // Column 2, row 2.
                spriteBatch.Draw(
                    whiteTu,
                    new Microsoft.Xna.Framework.Rectangle(403, 243, 194, 114),
                    new Microsoft.Xna.Framework.Color(189, 216, 149));
                // Same three-line layout at row top 240.
                spriteBatch.DrawString(
                    settingFont,
                    "New 30x16  \n99 mines \n999 seconds",//探测字符串多大，然后设定位置
                    new Microsoft.Xna.Framework.Vector2(420, 240 + (120 - settingFont.MeasureString("New 30x16  \n99 mines \n999 seconds").Y) / 2),
                    Microsoft.Xna.Framework.Color.White);
                // Column 2, row 3.
                spriteBatch.Draw(
                    whiteTu,
                    new Microsoft.Xna.Framework.Rectangle(403, 363, 194, 114),
                    new Microsoft.Xna.Framework.Color(189, 216, 149));
                // The third line reads Forever instead of a number of seconds; vertical centering
                // uses the block height returned by MeasureString.
                spriteBatch.DrawString(
                    settingFont,
                    "New 22x22  \n120 mines \nForever ",//探测字符串多大，然后设定位置
                    new Microsoft.Xna.Framework.Vector2(420, 360 + (120 - settingFont.MeasureString("New 22x22 \n120 mines \nForever").Y) / 2),
                    Microsoft.Xna.Framework.Color.White);
                #endregion

                // Column 3, rows 0 and 1 are textures drawn at native size from the tile's inset
                // corner, unlike the whiteTu tiles that are stretched to 194x114; if these images
                // are larger than 194x114 they overlap the gaps.
                spriteBatch.Draw(
                    gameViewTypeTu1,
                    new Microsoft.Xna.Framework.Vector2(603, 3),
                    Microsoft.Xna.Framework.Color.White);
                // Second view-type image, one row lower at y 123.
                spriteBatch.Draw(
                    gameViewTypeTu2,
                    new Microsoft.Xna.Framework.Vector2(603, 123),
                    Microsoft.Xna.Framework.Color.White);
                // OK button in column 3, row 2.
                spriteBatch.Draw(
                    whiteTu,
                    new Microsoft.Xna.Framework.Rectangle(603, 243, 194, 114),
                    Microsoft.Xna.Framework.Color.Blue);
                // Centered with cell left 600 and row top 240.
                spriteBatch.DrawString(
                        gameFont,
                        "OK",//探测字符串多大，然后设定位置
                        new Microsoft.Xna.Framework.Vector2(600 + (200 - gameFont.MeasureString("OK").X) / 2, 240 + (120 - gameFont.MeasureString("OK").Y) / 2),
                        Microsoft.Xna.Framework.Color.White);
                // Cancel button in column 3, row 3, the same cell where the help screen draws its
                // Cancel.
                spriteBatch.Draw(
                    whiteTu,
                    new Microsoft.Xna.Framework.Rectangle(603, 363, 194, 114),
                    Microsoft.Xna.Framework.Color.Blue);
                // Same centering as the help screen's Cancel, so the label sits at the same spot
                // on both screens.
                spriteBatch.DrawString(
                        gameFont,
                        "Cancel",//探测字符串多大，然后设定位置
                        new Microsoft.Xna.Framework.Vector2(600 + (200 - gameFont.MeasureString("Cancel").X) / 2, 360 + (120 - gameFont.MeasureString("Cancel").Y) / 2),
                        Microsoft.Xna.Framework.Color.White);
                // The cover2Tu marks are drawn after every tile, so they lie on top. For
                // zsGameType n, integer division gives column (n - 1) / 3 and row (n - 1) % 3 + 1:
                // n = 5 gives column 1, row 2, the rectangle at (200,240), the Normal tile. Values
                // 1 to 9 map onto the nine mode tiles, three per column.
                spriteBatch.Draw(
                        cover2Tu,
                        new Microsoft.Xna.Framework.Rectangle((zsGameType - 1) / 3 * 200, (zsGameType - 1) % 3 * 120 + 120, 200, 120),
                        Microsoft.Xna.Framework.Color.White);
                // The header cell of the same column is marked as well, so both the chosen mode
                // and its group header are covered; n = 5 marks the header at (200,0).
                spriteBatch.Draw(
                        cover2Tu,
                        new Microsoft.Xna.Framework.Rectangle((zsGameType - 1) / 3 * 200, 0, 200, 120),
                        Microsoft.Xna.Framework.Color.White);
                // zsGameViewType 1 marks the cell at y 0 and 2 marks the cell at y 120, the two
                // view-type images; the rectangle is the full 200x120 cell without the 3-pixel
                // inset.
                spriteBatch.Draw(
                        cover2Tu,
                        new Microsoft.Xna.Framework.Rectangle(600, (zsGameViewType - 1) * 120, 200, 120),
                        Microsoft.Xna.Framework.Color.White);
            }
            else
            {
                // Play screen: side images occupy the strip left of x 323, where the board window
                // begins.
                spriteBatch.Draw(
                    backGround,
                    new Microsoft.Xna.Framework.Vector2(0, 0),
                    Microsoft.Xna.Framework.Color.White);
                // settingsTu at the top-left inset corner, the same position as the first grid
                // tile on the settings screen.
                spriteBatch.Draw(
                    settingsTu,
                    new Microsoft.Xna.Framework.Vector2(3, 3),
                    Microsoft.Xna.Framework.Color.White);
                // The counter image and its number sit side by side: image at x 143, digits at x
                // 220 and 5 pixels lower.
                spriteBatch.Draw(
                    gameTimeTu,
                    new Microsoft.Xna.Framework.Vector2(143, 83),
                    Microsoft.Xna.Framework.Color.White);
                // Casting to int drops any fraction instead of rounding, so 7.9 becomes 7, and
                // "{0:000}" pads it to "007". A value of 1000 or more prints all its digits and
                // widens the text.
                spriteBatch.DrawString(
                    gameFont,
                    new System.Text.StringBuilder().AppendFormat("{0:000}", (int)gameTimeShu),
                    new Microsoft.Xna.Framework.Vector2(220, 88),
                    Microsoft.Xna.Framework.Color.White);
                // Second counter image in the top row at (143,3), with its number placed like the
                // timer's.
                spriteBatch.Draw(
                    zhuangTai,
                    new Microsoft.Xna.Framework.Vector2(143, 3),
                    Microsoft.Xna.Framework.Color.White);
                // "{0:000}" pads to three digits; if mineShowShu goes below zero, -3 prints as
                // "-003".
                spriteBatch.DrawString(
                    gameFont,
                    new System.Text.StringBuilder().AppendFormat("{0:000}", mineShowShu),
                    new Microsoft.Xna.Framework.Vector2(220, 8),
                    Microsoft.Xna.Framework.Color.White);
                // helpTu in the second row of the side strip at (3,83).
                spriteBatch.Draw(
                    helpTu,
                    new Microsoft.Xna.Framework.Vector2(3, 83),
                    Microsoft.Xna.Framework.Color.White);
                // Exactly one of two images is drawn at (3,163), picked by isClear.
                if (isClear)
                {
                    // Drawn when isClear is true.
                    spriteBatch.Draw(
                        isClearTu,
                        new Microsoft.Xna.Framework.Vector2(3, 163),
                        Microsoft.Xna.Framework.Color.White);
                }
                else
                {
                    // Drawn when isClear is false, at the same spot.
                    spriteBatch.Draw(
                        isMineTu,
                        new Microsoft.Xna.Framework.Vector2(3, 163),
                        Microsoft.Xna.Framework.Color.White);
                }
                // diTu is drawn before the minimap cells and the cover box, so both of them paint
                // over it.
                spriteBatch.Draw(
                    diTu,
                    new Microsoft.Xna.Framework.Vector2(3, 303),
                    Microsoft.Xna.Framework.Color.White);
                // a and b hold the array indices after wrapping, while i and j keep the unwrapped
                // positions so the screen offsets keep growing across the seam instead of jumping
                // back.
                int a, b;//下面的i,j用作地图的下标（部分地图i,j小于20）
                // isNewGameType chooses the wrapping board: the window may run past the last
                // column or row and continue at the first, and the minimap cover box is split to
                // match. The other branch cuts the window off at the board edge.
                if (isNewGameType)
                {
                    // The window starts at the column that contains mapZuoBiao.X, measured in
                    // minimap pixels per cell (diTuDianWeiJianGe). With 20 pixels per cell and X =
                    // 30, the start is 1 and columns 1 to 9 are walked. Nine are needed because
                    // the cover box spans 8 cells and a fractional offset leaves part of a ninth
                    // showing. The upper bound casts before dividing; for non-negative X this
                    // gives the same start column.
                    for (int i = (int)(mapZuoBiao.X / diTuDianWeiJianGe); i < (int)mapZuoBiao.X / diTuDianWeiJianGe + 9; i++)//列
                    {
                        // Rows follow the same rule with mapZuoBiao.Y: Y = 45 with 20 pixels per
                        // cell walks rows 2 to 10.
                        for (int j = (int)(mapZuoBiao.Y / diTuDianWeiJianGe); j < (int)mapZuoBiao.Y / diTuDianWeiJianGe + 9; j++)//行
                        {
                            // Start from the unwrapped position; the checks below bring it into
                            // the array range.
                            a = i;
                            b = j;
                            // The column count is subtracted at most twice, so unwrapped indices
                            // up to three widths minus one fold back: with leiGeLieShu 16, i = 17
                            // gives a = 1 and i = 33 gives 33 - 16 - 16 = 1.
                            if (a >= leiGeLieShu)
                            {
                                // First fold brings i in 16..31 (for 16 columns) back to 0..15.
                                a -= leiGeLieShu;
                                if (a >= leiGeLieShu)
                                {
                                    // Second fold is reached only when i is at least twice the
                                    // column count.
                                    a -= leiGeLieShu;
                                }
                            }
                            // Rows fold the same way against leiGeHanShu: with 16 rows, j = 20
                            // gives b = 4.
                            if (b >= leiGeHanShu)
                            {
                                // First row fold.
                                b -= leiGeHanShu;
                                if (b >= leiGeHanShu)
                                {
                                    // Second row fold, for j at least twice the row count.
                                    b -= leiGeHanShu;
                                }
                            }
                            // isBeiFang is tested for 0, 1 and 2 only; any other value draws
                            // nothing for that cell and the background stays visible there.
                            if (leiGes[a, b].isBeiFang == 0)
                            {
                                // A tile's screen x is (i - mapZuoBiao.X / diTuDianWeiJianGe) * 60
                                // + 323, with 60 screen pixels per cell. Only the first column can
                                // have a negative offset, when the view is scrolled by a fraction
                                // of a cell; that tile is placed at x 323 and its left part is cut
                                // away by the source rectangle instead of being drawn left of the
                                // board.
                                if (i - mapZuoBiao.X / diTuDianWeiJianGe < 0)
                                {
                                    // With an offset of -0.5 the source starts at 0.5 * 60 = 30
                                    // and is 60 - 6 - 30 = 24 wide, so the visible sliver ends at
                                    // 347 and the next full tile begins at 353 with the normal
                                    // 6-pixel gap. The source height stays at the full 54.
                                    spriteBatch.Draw(
                                        geZi1,
                                        new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                                        new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 6),
                                        Microsoft.Xna.Framework.Color.White);
                                }
                                else
                                {
                                    //x3=(i - mapZuoBiao.X/20)*60+323;y3=(j - mapZuoBiao.Y/20)*60+5
                                    spriteBatch.Draw(
                                        geZi1,
                                        new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                        Microsoft.Xna.Framework.Color.White);
                                }
                            }//else if枚举了所有可能情况
                            else if (leiGes[a, b].isBeiFang == 1)
                            {
                                // For isBeiFang 1 the texture follows leiShu: 0 to 8 pick mine0 to
                                // mine8 and 9 picks mine. The switch has no default, so any other
                                // leiShu draws nothing for the cell.
                                if (i - mapZuoBiao.X / diTuDianWeiJianGe < 0)
                                {
                                    switch (leiGes[a, b].leiShu)
                                    {
                                        case 0:
                                            // Clipped form, same source rectangle as for geZi1:
                                            // left edge at the fractional overhang times 60, width
                                            // 54 minus that overhang.
                                            spriteBatch.Draw(
                            mine0,
                            new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                            new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 6),
                            Microsoft.Xna.Framework.Color.White);
                                            break;
                                        case 1:
                                            // Same clipped placement; only the texture differs
                                            // between the cases.
                                            spriteBatch.Draw(
                                mine1,
                                new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                                new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 6),
                                Microsoft.Xna.Framework.Color.White);
                                            break;
                                        case 2:
                                            spriteBatch.Draw(
                                mine2,
                                new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                                new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 6),
                                Microsoft.Xna.Framework.Color.White);
                                            break;
                                        case 3:
                                            spriteBatch.Draw(
                                mine3,
                                new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                                new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 6),
                                Microsoft.Xna.Framework.Color.White);
                                            break;
                                        case 4:
                                            spriteBatch.Draw(
                                mine4,
                                new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                                new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 6),
                                Microsoft.Xna.Framework.Color.White);
                                            break;
                                        case 5:
                                            spriteBatch.Draw(
                                mine5,
                                new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                                new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 6),
                                Microsoft.Xna.Framework.Color.White);
                                            break;
                                        case 6:
                                            spriteBatch.Draw(
                                mine6,
                                new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                                new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 6),
                                Microsoft.Xna.Framework.Color.White);
                                            break;
                                        case 7:
                                            spriteBatch.Draw(
                                mine7,
                                new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                                new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 6),
                                Microsoft.Xna.Framework.Color.White);
                                            break;
                                        case 8:
                                            spriteBatch.Draw(
                                mine8,
                                new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                                new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 6),
                                Microsoft.Xna.Framework.Color.White);
                                            break;
                                        // leiShu 9 is drawn with the texture named mine rather
                                        // than a numbered one.
                                        case 9:
                                            spriteBatch.Draw(
                                mine,
                                new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                                new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 6),
                                Microsoft.Xna.Framework.Color.White);
                                            break;
                                    }
                                }//可略去else
                                else
                                {
                                    // Unclipped form: each texture is drawn whole at native size
                                    // at the computed position, so its size sets the tile's
                                    // footprint.
                                    switch (leiGes[a, b].leiShu)
                                    {
                                        case 0:
                                            // With mapZuoBiao (30,45), 20 pixels per cell, and
                                            // cell (3,4), the position is (3 - 1.5) * 60 + 323 =
                                            // 413 and (4 - 2.25) * 60 + 5 = 110.
                                            spriteBatch.Draw(
                                mine0,
                                //x3=(i - mapZuoBiao.X/20)*60+323;y3=(j - mapZuoBiao.Y/20)*60+5
                                new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                Microsoft.Xna.Framework.Color.White);
                                            break;
                                        case 1:
                                            spriteBatch.Draw(
                                mine1,
                                //x3=(i - mapZuoBiao.X/20)*60+323;y3=(j - mapZuoBiao.Y/20)*60+5
                                new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                Microsoft.Xna.Framework.Color.White);
                                            break;
                                        case 2:
                                            spriteBatch.Draw(
                                mine2,
                                //x3=(i - mapZuoBiao.X/20)*60+323;y3=(j - mapZuoBiao.Y/20)*60+5
                                new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                Microsoft.Xna.Framework.Color.White);
                                            break;
                                        case 3:
                                            spriteBatch.Draw(
                                mine3,
                                //x3=(i - mapZuoBiao.X/20)*60+323;y3=(j - mapZuoBiao.Y/20)*60+5
                                new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                Microsoft.Xna.Framework.Color.White);
                                            break;
                                        case 4:
                                            spriteBatch.Draw(
                                mine4,
                                //x3=(i - mapZuoBiao.X/20)*60+323;y3=(j - mapZuoBiao.Y/20)*60+5
                                new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                Microsoft.Xna.Framework.Color.White);
                                            break;
                                        case 5:
                                            spriteBatch.Draw(
                                mine5,
                                //x3=(i - mapZuoBiao.X/20)*60+323;y3=(j - mapZuoBiao.Y/20)*60+5
                                new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                Microsoft.Xna.Framework.Color.White);
                                            break;
                                        case 6:
                                            spriteBatch.Draw(
                                mine6,
                                //x3=(i - mapZuoBiao.X/20)*60+323;y3=(j - mapZuoBiao.Y/20)*60+5
                                new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                Microsoft.Xna.Framework.Color.White);
                                            break;
                                        case 7:
                                            spriteBatch.Draw(
                                mine7,
                                //x3=(i - mapZuoBiao.X/20)*60+323;y3=(j - mapZuoBiao.Y/20)*60+5
                                new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                Microsoft.Xna.Framework.Color.White);
                                            break;
                                        case 8:
                                            spriteBatch.Draw(
                                mine8,
                                //x3=(i - mapZuoBiao.X/20)*60+323;y3=(j - mapZuoBiao.Y/20)*60+5
                                new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                Microsoft.Xna.Framework.Color.White);
                                            break;
                                        case 9:
                                            // leiShu 9 uses mine in the unclipped form as well.
                                            spriteBatch.Draw(
                                mine,
                                //x3=(i - mapZuoBiao.X/20)*60+323;y3=(j - mapZuoBiao.Y/20)*60+5
                                new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                Microsoft.Xna.Framework.Color.White);
                                            break;
                                    }
                                }
                            }
                            else if (leiGes[a, b].isBeiFang == 2)
                            {
                                // isBeiFang 2 draws youLeiTu; its clipped source rectangle is 50
                                // pixels high (60 - 10), where the other textures use 54.
                                if (i - mapZuoBiao.X / diTuDianWeiJianGe < 0)
                                {
                                    spriteBatch.Draw(
                                    youLeiTu,
                                    new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                                    new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 10),
                                    Microsoft.Xna.Framework.Color.White);
                                }
                                else
                                {
                                    // Unclipped youLeiTu is drawn whole at native size, so its
                                    // height is not limited to 50 here.
                                    spriteBatch.Draw(
                                    youLeiTu,
                                    new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                    Microsoft.Xna.Framework.Color.White);
                                }
                            }
                        }
                    }
                    //上面遍历所有雷，下面遍历列格
                    for (int i = 0; i < leiGeLieShu; i++)
                    {
                        // Minimap: every board cell, not only the window, becomes a square
                        // diTuDianWeiJianGe pixels wide at diTuDianWeiZuoShangDian plus (i, j)
                        // times that size. With size 20 and a hypothetical origin of (10,310),
                        // cell (2,3) covers (50,370) to (70,390).
                        for (int j = 0; j < leiGeHanShu; j++)
                        {
                            // Red is used for isBeiFang 0 and green for every other value, 2
                            // included, so the minimap only separates 0 from the rest.
                            if (leiGes[i, j].isBeiFang == 0)
                            {
                                // whiteTu is stretched to one cell and tinted; neighboring squares
                                // touch, with no gap.
                                spriteBatch.Draw(
                                    whiteTu,
                                    new Microsoft.Xna.Framework.Rectangle(
                                        (int)diTuDianWeiZuoShangDian.X + i * diTuDianWeiJianGe,
                                        (int)diTuDianWeiZuoShangDian.Y + j * diTuDianWeiJianGe,
                                        diTuDianWeiJianGe,
                                        diTuDianWeiJianGe),
                                    Microsoft.Xna.Framework.Color.Red);
                            }
                            else
                            {
                                // Same square for any non-zero isBeiFang.
                                spriteBatch.Draw(
                                    whiteTu,
                                    new Microsoft.Xna.Framework.Rectangle(
                                        (int)diTuDianWeiZuoShangDian.X + i * diTuDianWeiJianGe,
                                        (int)diTuDianWeiZuoShangDian.Y + j * diTuDianWeiJianGe,
                                        diTuDianWeiJianGe,
                                        diTuDianWeiJianGe),
                                    Microsoft.Xna.Framework.Color.Green);
                            }
                        }
                    }
                    // The cover box outlines the window on the minimap: 8 cells square at
                    // mapZuoBiao from the minimap origin, drawn after the cells so it lies on top.
                    // The four cases depend on whether it fits before the right edge, with
                    // mapZuoBiao.X up to (leiGeLieShu - 8) cells, and before the bottom edge; with
                    // 16 columns and 20 pixels per cell the limit is 160. When it fits, coverTu is
                    // stretched into the 8-cell rectangle.
                    if (mapZuoBiao.X <= (leiGeLieShu - 8) * diTuDianWeiJianGe && mapZuoBiao.Y <= (leiGeHanShu - 8) * diTuDianWeiJianGe)
                    {
                        // Destination rectangle form: the texture is scaled to exactly 8 cells,
                        // whatever its native size.
                        spriteBatch.Draw(
                            coverTu,
                            new Microsoft.Xna.Framework.Rectangle(
                                (int)mapZuoBiao.X + (int)diTuDianWeiZuoShangDian.X,
                                (int)mapZuoBiao.Y + (int)diTuDianWeiZuoShangDian.Y,
                                8 * diTuDianWeiJianGe,
                                8 * diTuDianWeiJianGe),
                            Microsoft.Xna.Framework.Color.White);
                    }
                    else if (mapZuoBiao.X > (leiGeLieShu - 8) * diTuDianWeiJianGe && mapZuoBiao.Y <= (leiGeHanShu - 8) * diTuDianWeiJianGe)
                    {
                        // Crosses only the right edge: the first piece runs from the box's left to
                        // diTuDingWeiYouXiaDian.X, and the second restarts at the minimap's left
                        // origin with the remaining width, so the two widths add to 8 cells. With
                        // 20 pixels per cell, mapZuoBiao.X 200 and a right edge 320 past the
                        // origin, the widths are 120 and 160 - 120 = 40. Both pieces are cut from
                        // coverTu at native size through source rectangles, not stretched.
                        spriteBatch.Draw(
                            coverTu,
                            new Microsoft.Xna.Framework.Vector2(
                                (int)mapZuoBiao.X + (int)diTuDianWeiZuoShangDian.X,
                                (int)mapZuoBiao.Y + (int)diTuDianWeiZuoShangDian.Y),
                            new Microsoft.Xna.Framework.Rectangle(0, 0, (int)(diTuDingWeiYouXiaDian.X - diTuDianWeiZuoShangDian.X - mapZuoBiao.X), 8 * diTuDianWeiJianGe),
                            Microsoft.Xna.Framework.Color.White);
                        // Wrapped piece at the minimap's left origin, same y as the box.
                        spriteBatch.Draw(
                            coverTu,
                            new Microsoft.Xna.Framework.Vector2(
                                (int)diTuDianWeiZuoShangDian.X,
                                (int)mapZuoBiao.Y + (int)diTuDianWeiZuoShangDian.Y),
                            new Microsoft.Xna.Framework.Rectangle(0, 0, 8 * diTuDianWeiJianGe - (int)(diTuDingWeiYouXiaDian.X - diTuDianWeiZuoShangDian.X - mapZuoBiao.X), 8 * diTuDianWeiJianGe),
                            Microsoft.Xna.Framework.Color.White);
                    }
                    else if (mapZuoBiao.X <= (leiGeLieShu - 8) * diTuDianWeiJianGe && mapZuoBiao.Y > (leiGeHanShu - 8) * diTuDianWeiJianGe)
                    {
                        // Crosses only the bottom edge: the same split done vertically, with the
                        // first piece ending at diTuDingWeiYouXiaDian.Y and the second starting at
                        // the minimap's top origin.
                        spriteBatch.Draw(
                            coverTu,
                            new Microsoft.Xna.Framework.Vector2(
                                (int)mapZuoBiao.X + (int)diTuDianWeiZuoShangDian.X,
                                (int)mapZuoBiao.Y + (int)diTuDianWeiZuoShangDian.Y),
                            new Microsoft.Xna.Framework.Rectangle(0, 0, 8 * diTuDianWeiJianGe, (int)(diTuDingWeiYouXiaDian.Y - diTuDianWeiZuoShangDian.Y - mapZuoBiao.Y)),
                            Microsoft.Xna.Framework.Color.White);
                        // Wrapped piece at the minimap's top, same x as the box; its height is 8
                        // cells minus the first piece's height.
                        spriteBatch.Draw(
                            coverTu,
                            new Microsoft.Xna.Framework.Vector2(
                                (int)mapZuoBiao.X + (int)diTuDianWeiZuoShangDian.X,
                                (int)diTuDianWeiZuoShangDian.Y),
                            new Microsoft.Xna.Framework.Rectangle(0, 0, 8 * diTuDianWeiJianGe, 8 * diTuDianWeiJianGe - (int)(diTuDingWeiYouXiaDian.Y - diTuDianWeiZuoShangDian.Y - mapZuoBiao.Y)),
                            Microsoft.Xna.Framework.Color.White);
                    }
                    else
                    {
                        // Crosses both edges, so four pieces are drawn. Let w and h be the
                        // distances from the box origin to diTuDingWeiYouXiaDian; each piece is w
                        // or 8 cells minus w wide and h or 8 cells minus h high. This first piece
                        // sits at the box origin and reaches both far edges.
                        spriteBatch.Draw(
                            coverTu,
                            new Microsoft.Xna.Framework.Vector2(
                                (int)mapZuoBiao.X + (int)diTuDianWeiZuoShangDian.X,
                                (int)mapZuoBiao.Y + (int)diTuDianWeiZuoShangDian.Y),
                            new Microsoft.Xna.Framework.Rectangle(0, 0, (int)(diTuDingWeiYouXiaDian.X - diTuDianWeiZuoShangDian.X - mapZuoBiao.X), (int)(diTuDingWeiYouXiaDian.Y - diTuDianWeiZuoShangDian.Y - mapZuoBiao.Y)),
                            Microsoft.Xna.Framework.Color.White);
                        // Corner piece wrapped on both axes, at the minimap origin.
                        spriteBatch.Draw(
                            coverTu,
                            new Microsoft.Xna.Framework.Vector2(
                                (int)diTuDianWeiZuoShangDian.X,
                                (int)diTuDianWeiZuoShangDian.Y),
                            new Microsoft.Xna.Framework.Rectangle(0, 0, 8 * diTuDianWeiJianGe - (int)(diTuDingWeiYouXiaDian.X - diTuDianWeiZuoShangDian.X - mapZuoBiao.X), 8 * diTuDianWeiJianGe - (int)(diTuDingWeiYouXiaDian.Y - diTuDianWeiZuoShangDian.Y - mapZuoBiao.Y)),
                            Microsoft.Xna.Framework.Color.White);
                        // Keeps the box x and wraps to the top.
                        spriteBatch.Draw(
                            coverTu,
                            new Microsoft.Xna.Framework.Vector2(
                                (int)mapZuoBiao.X + (int)diTuDianWeiZuoShangDian.X,
                                (int)diTuDianWeiZuoShangDian.Y),
                            new Microsoft.Xna.Framework.Rectangle(0, 0, (int)(diTuDingWeiYouXiaDian.X - diTuDianWeiZuoShangDian.X - mapZuoBiao.X), 8 * diTuDianWeiJianGe - (int)(diTuDingWeiYouXiaDian.Y - diTuDianWeiZuoShangDian.Y - mapZuoBiao.Y)),
                            Microsoft.Xna.Framework.Color.White);
                        // Wraps to the left and keeps the box y.
                        spriteBatch.Draw(
                            coverTu,
                            new Microsoft.Xna.Framework.Vector2(
                                (int)diTuDianWeiZuoShangDian.X,
                                (int)mapZuoBiao.Y + (int)diTuDianWeiZuoShangDian.Y),
                            new Microsoft.Xna.Framework.Rectangle(0, 0, 8 * diTuDianWeiJianGe - (int)(diTuDingWeiYouXiaDian.X - diTuDianWeiZuoShangDian.X - mapZuoBiao.X), (int)(diTuDingWeiYouXiaDian.Y - diTuDianWeiZuoShangDian.Y - mapZuoBiao.Y)),
                            Microsoft.Xna.Framework.Color.White);
                    }
                }
                else
                {
                    // Without wrapping the same 9-by-9 window is walked, but cells past the last
                    // column or row are skipped, so near the edge fewer tiles are drawn and the
                    // background shows in their place.
                    for (int i = (int)(mapZuoBiao.X / diTuDianWeiJianGe); i < (int)mapZuoBiao.X / diTuDianWeiJianGe + 9; i++)//列
                    {
                        for (int j = (int)(mapZuoBiao.Y / diTuDianWeiJianGe); j < (int)mapZuoBiao.Y / diTuDianWeiJianGe + 9; j++)//行
                        {
                            // leiGes is indexed directly with i and j here, so this bound check is
                            // what keeps the index inside the array; no fold is applied.
                            if (i < leiGeLieShu && j < leiGeHanShu)
                            {
                                // Same three-way choice on isBeiFang as in the wrapping branch.
                                if (leiGes[i, j].isBeiFang == 0)
                                {
                                    // Same first-column trim as in the wrapping branch: a negative
                                    // fractional offset is handled by cutting the source, not by
                                    // moving the tile left.
                                    if (i - mapZuoBiao.X / diTuDianWeiJianGe < 0)
                                    {
                                        // Offset -0.25 gives a source from 15, 39 wide, so the
                                        // sliver ends at 362 and the next tile starts at 368.
                                        spriteBatch.Draw(
                                            geZi1,
                                            new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                                            new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 6),
                                            Microsoft.Xna.Framework.Color.White);
                                    }
                                    else
                                    {
                                        //x3=(i - mapZuoBiao.X/20)*60+323;y3=(j - mapZuoBiao.Y/20)*60+5
                                        spriteBatch.Draw(
                                            geZi1,
                                            new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                            Microsoft.Xna.Framework.Color.White);
                                    }
                                }//else if枚举了所有可能情况
                                else if (leiGes[i, j].isBeiFang == 1)
                                {
                                    // Number textures follow leiShu 0 to 9 as in the wrapping
                                    // branch; other values draw nothing.
                                    if (i - mapZuoBiao.X / diTuDianWeiJianGe < 0)
                                    {
                                        // Clipped form of the number tiles.
                                        switch (leiGes[i, j].leiShu)
                                        {
                                            case 0:
                                                spriteBatch.Draw(
                                mine0,
                                new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                                new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 6),
                                Microsoft.Xna.Framework.Color.White);
                                                break;
                                            case 1:
                                                spriteBatch.Draw(
                                    mine1,
                                    new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                                    new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 6),
                                    Microsoft.Xna.Framework.Color.White);
                                                break;
                                            case 2:
                                                spriteBatch.Draw(
                                    mine2,
                                    new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                                    new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 6),
                                    Microsoft.Xna.Framework.Color.White);
                                                break;
                                            case 3:
                                                spriteBatch.Draw(
                                    mine3,
                                    new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                                    new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 6),
                                    Microsoft.Xna.Framework.Color.White);
                                                break;
                                            case 4:
                                                spriteBatch.Draw(
                                    mine4,
                                    new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                                    new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 6),
                                    Microsoft.Xna.Framework.Color.White);
                                                break;
                                            case 5:
                                                spriteBatch.Draw(
                                    mine5,
                                    new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                                    new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 6),
                                    Microsoft.Xna.Framework.Color.White);
                                                break;
                                            case 6:
                                                spriteBatch.Draw(
                                    mine6,
                                    new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                                    new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 6),
                                    Microsoft.Xna.Framework.Color.White);
                                                break;
                                            case 7:
                                                spriteBatch.Draw(
                                    mine7,
                                    new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                                    new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 6),
                                    Microsoft.Xna.Framework.Color.White);
                                                break;
                                            case 8:
                                                spriteBatch.Draw(
                                    mine8,
                                    new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                                    new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 6),
                                    Microsoft.Xna.Framework.Color.White);
                                                break;
                                            case 9:
                                                spriteBatch.Draw(
                                    mine,
                                    new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                                    new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 6),
                                    Microsoft.Xna.Framework.Color.White);
                                                break;
                                        }
                                    }//可略去else
                                   else
                                    {
                                        // Unclipped form of the number tiles, drawn at native
                                        // size.
                                        switch (leiGes[i, j].leiShu)
                                        {
                                            case 0:
                                                spriteBatch.Draw(
                                    mine0,
                                    //x3=(i - mapZuoBiao.X/20)*60+323;y3=(j - mapZuoBiao.Y/20)*60+5
                                    new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                    Microsoft.Xna.Framework.Color.White);
                                                break;
                                            case 1:
                                                spriteBatch.Draw(
                                    mine1,
                                    //x3=(i - mapZuoBiao.X/20)*60+323;y3=(j - mapZuoBiao.Y/20)*60+5
                                    new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                    Microsoft.Xna.Framework.Color.White);
                                                break;
                                            case 2:
                                                spriteBatch.Draw(
                                    mine2,
                                    //x3=(i - mapZuoBiao.X/20)*60+323;y3=(j - mapZuoBiao.Y/20)*60+5
                                    new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                    Microsoft.Xna.Framework.Color.White);
                                                break;
                                            case 3:
                                                spriteBatch.Draw(
                                    mine3,
                                    //x3=(i - mapZuoBiao.X/20)*60+323;y3=(j - mapZuoBiao.Y/20)*60+5
                                    new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                    Microsoft.Xna.Framework.Color.White);
                                                break;
                                            case 4:
                                                spriteBatch.Draw(
                                    mine4,
                                    //x3=(i - mapZuoBiao.X/20)*60+323;y3=(j - mapZuoBiao.Y/20)*60+5
                                    new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                    Microsoft.Xna.Framework.Color.White);
                                                break;
                                            case 5:
                                                spriteBatch.Draw(
                                    mine5,
                                    //x3=(i - mapZuoBiao.X/20)*60+323;y3=(j - mapZuoBiao.Y/20)*60+5
                                    new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                    Microsoft.Xna.Framework.Color.White);
                                                break;
                                            case 6:
                                                spriteBatch.Draw(
                                    mine6,
                                    //x3=(i - mapZuoBiao.X/20)*60+323;y3=(j - mapZuoBiao.Y/20)*60+5
                                    new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                    Microsoft.Xna.Framework.Color.White);
                                                break;
                                            case 7:
                                                spriteBatch.Draw(
                                    mine7,
                                    //x3=(i - mapZuoBiao.X/20)*60+323;y3=(j - mapZuoBiao.Y/20)*60+5
                                    new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                    Microsoft.Xna.Framework.Color.White);
                                                break;
                                            case 8:
                                                spriteBatch.Draw(
                                    mine8,
                                    //x3=(i - mapZuoBiao.X/20)*60+323;y3=(j - mapZuoBiao.Y/20)*60+5
                                    new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                    Microsoft.Xna.Framework.Color.White);
                                                break;
                                            case 9:
                                                spriteBatch.Draw(
                                    mine,
                                    //x3=(i - mapZuoBiao.X/20)*60+323;y3=(j - mapZuoBiao.Y/20)*60+5
                                    new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                    Microsoft.Xna.Framework.Color.White);
                                                break;
                                        }
                                    }
                                }
                                else if (leiGes[i, j].isBeiFang == 2)
                                {
                                    // youLeiTu with the 50-pixel-high clipped source, as in the
                                    // wrapping branch.
                                    if (i - mapZuoBiao.X / diTuDianWeiJianGe < 0)
                                    {
                                        // Source height 60 - 10, the only texture trimmed
                                        // vertically when clipped.
                                        spriteBatch.Draw(
                                        youLeiTu,
                                        new Microsoft.Xna.Framework.Vector2(323, 5 + (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60),
                                        new Microsoft.Xna.Framework.Rectangle((int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 0, 60 - 6 - (int)((mapZuoBiao.X / diTuDianWeiJianGe - i) * 60), 60 - 10),
                                        Microsoft.Xna.Framework.Color.White);
                                    }
                                    else
                                    {
                                        // Unclipped youLeiTu at native size.
                                        spriteBatch.Draw(
                                        youLeiTu,
                                        new Microsoft.Xna.Framework.Vector2((i - mapZuoBiao.X / diTuDianWeiJianGe) * 60 + 323, (j - mapZuoBiao.Y / diTuDianWeiJianGe) * 60 + 5),
                                        Microsoft.Xna.Framework.Color.White);
                                    }
                                }
                            }
                        }
                    }
                    //上面遍历所有雷，下面遍历列格
                    for (int i = 0; i < leiGeLieShu; i++)
                    {
                        for (int j = 0; j < leiGeHanShu; j++)
                        {
                            // Same red/green minimap as in the wrapping branch, with red for
                            // isBeiFang 0.
                            if (leiGes[i, j].isBeiFang == 0)
                            {
                                // Square of diTuDianWeiJianGe pixels at the origin plus (i, j)
                                // times that size.
                                spriteBatch.Draw(
                                    whiteTu,
                                    new Microsoft.Xna.Framework.Rectangle((int)diTuDianWeiZuoShangDian.X + i * diTuDianWeiJianGe, (int)diTuDianWeiZuoShangDian.Y + j * diTuDianWeiJianGe, diTuDianWeiJianGe, diTuDianWeiJianGe),
                                    Microsoft.Xna.Framework.Color.Red);
                            }
                            else
                            {
                                // Green for every non-zero isBeiFang.
                                spriteBatch.Draw(
                                    whiteTu,
                                    new Microsoft.Xna.Framework.Rectangle((int)diTuDianWeiZuoShangDian.X + i * diTuDianWeiJianGe, (int)diTuDianWeiZuoShangDian.Y + j * diTuDianWeiJianGe, diTuDianWeiJianGe, diTuDianWeiJianGe),
                                    Microsoft.Xna.Framework.Color.Green);
                            }
                        }
                    }
                    // Without wrapping the cover box is always one stretched 8-cell rectangle with
                    // no edge test, so where it lands depends only on mapZuoBiao.
                    spriteBatch.Draw(
                            coverTu,
                            new Microsoft.Xna.Framework.Rectangle((int)mapZuoBiao.X + (int)diTuDianWeiZuoShangDian.X, (int)mapZuoBiao.Y + (int)diTuDianWeiZuoShangDian.Y, 8 * diTuDianWeiJianGe, 8 * diTuDianWeiJianGe),
                            Microsoft.Xna.Framework.Color.White);
                }
                // The game-over overlay is drawn last so it covers the board and the minimap.
                if (isGameOver)
                {
                    // cover2Tu at native size from the top-left corner, the same texture that
                    // marks choices on the settings screen.
                    spriteBatch.Draw(
                        cover2Tu,
                        new Microsoft.Xna.Framework.Vector2(0, 0),
                        Microsoft.Xna.Framework.Color.White);
                    // Panel 600x400 from (100,40) to (700,440); the text and buttons below are
                    // placed inside it.
                    spriteBatch.Draw(
                        whiteTu,
                        new Microsoft.Xna.Framework.Rectangle(100, 40, 600, 400),
                        Microsoft.Xna.Framework.Color.White);
                    // gameType 7, 8 and 9 report a score (zongFeng) and a best score; every other
                    // value takes the win/lose branch, which reports a time.
                    if (gameType == 7 || gameType == 8 || gameType == 9)
                    {
                        // Headings are centered on the 800-pixel width: x = (800 - width) / 2, so
                        // a text 200 wide starts at 300.
                        spriteBatch.DrawString(
                        settingFont,
                        "Game over",
                        new Microsoft.Xna.Framework.Vector2((800 - settingFont.MeasureString("Game over").X) / 2, 50),
                        Microsoft.Xna.Framework.Color.Black);
                        // The best-score line is drawn only when isBest is set, at y 100 between
                        // the heading and the score.
                        if (isBest)
                        {
                            // Centered the same way as the heading.
                            spriteBatch.DrawString(
                                settingFont,
                                "You have best score for this difficulty level",
                                new Microsoft.Xna.Framework.Vector2((800 - settingFont.MeasureString("You have best score for this difficulty level").X) / 2, 100),
                                Microsoft.Xna.Framework.Color.Black);
                        }
                        // Adding a StringBuilder to a string calls its ToString, so the text
                        // equals "Score: " followed by zongFeng's default formatting.
                        spriteBatch.DrawString(
                                settingFont,
                                "Score: " + new System.Text.StringBuilder().AppendFormat("{0}", zongFeng),
                                new Microsoft.Xna.Framework.Vector2(150, 150),
                                Microsoft.Xna.Framework.Color.Black);
                        // Each Arcade type shows its own fields: date at (450,200) and best at
                        // (150,200); gameType values outside 7 to 9 cannot reach this switch.
                        switch (gameType)
                        {
                            case 7:
                                // The date is Year-Month-Day joined with hyphens; Month and Day
                                // are not zero-padded, so single-digit values print one digit.
                                spriteBatch.DrawString(
                            settingFont,
                            "Date: " + modl1Time.Year.ToString() + "-" + modl1Time.Month.ToString() + "-" + modl1Time.Day.ToString(),
                            new Microsoft.Xna.Framework.Vector2(450, 200),
                            Microsoft.Xna.Framework.Color.Black);
                                // Best for gameType 7 is modl1High, the same value the records
                                // panel lists on its Arcade1 row.
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Best: " + new System.Text.StringBuilder().AppendFormat("{0}", modl1High),
                                    new Microsoft.Xna.Framework.Vector2(150, 200),
                                    Microsoft.Xna.Framework.Color.Black);
                                break;
                            // gameType 8 uses the modl2 fields.
                            case 8:
                                spriteBatch.DrawString(
                            settingFont,
                            "Date: " + modl2Time.Year.ToString() + "-" + modl2Time.Month.ToString() + "-" + modl2Time.Day.ToString(),
                            new Microsoft.Xna.Framework.Vector2(450, 200),
                            Microsoft.Xna.Framework.Color.Black);
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Best: " + new System.Text.StringBuilder().AppendFormat("{0}", modl2High),
                                    new Microsoft.Xna.Framework.Vector2(150, 200),
                                    Microsoft.Xna.Framework.Color.Black);
                                break;
                            // gameType 9 uses the modl3 fields.
                            case 9:
                                spriteBatch.DrawString(
                            settingFont,
                            "Date: " + modl3Time.Year.ToString() + "-" + modl3Time.Month.ToString() + "-" + modl3Time.Day.ToString(),
                             new Microsoft.Xna.Framework.Vector2(450, 200),
                             Microsoft.Xna.Framework.Color.Black);
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Best: " + new System.Text.StringBuilder().AppendFormat("{0}", modl3High),
                                    new Microsoft.Xna.Framework.Vector2(150, 200),
                                    Microsoft.Xna.Framework.Color.Black);
                                break;
                        }
                    }
                    else
                    {
                        // isWinTrue picks the heading; the isBest line appears only with a win.
                        if (isWinTrue)
                        {
                            // Heading centered with (800 - width) / 2 at y 50.
                            spriteBatch.DrawString(
                                settingFont,
                                "Congratulations!You won",
                                new Microsoft.Xna.Framework.Vector2((800 - settingFont.MeasureString("Congratulations!You won").X) / 2, 50),
                                Microsoft.Xna.Framework.Color.Black);
                            // isBest adds a second centered line at y 100.
                            if (isBest)
                            {
                                // Centered like the heading above it.
                                spriteBatch.DrawString(
                                    settingFont,
                                    "You have fastest time for this difficulty level",
                                    new Microsoft.Xna.Framework.Vector2((800 - settingFont.MeasureString("You have fastest time for this difficulty level").X) / 2, 100),
                                    Microsoft.Xna.Framework.Color.Black);
                            }
                        }
                        else
                        {
                            // The loss heading takes the same y 50 slot, and no isBest line is
                            // drawn with it.
                            spriteBatch.DrawString(
                                settingFont,
                                "Oops!You lost",
                                new Microsoft.Xna.Framework.Vector2((800 - settingFont.MeasureString("Oops!You lost").X) / 2, 50),
                                Microsoft.Xna.Framework.Color.Black);
                        }
                        // Unlike the counter on the play screen, gameTimeShu is not cast to int
                        // here, so any fractional part it holds is printed.
                        spriteBatch.DrawString(
                                settingFont,
                                "Time: " + new System.Text.StringBuilder().AppendFormat("{0}", gameTimeShu),
                                new Microsoft.Xna.Framework.Vector2(150, 150),
                                Microsoft.Xna.Framework.Color.Black);
                        // gameType 1 to 6 each use their own record fields; any other value draws
                        // no statistics. Layout: Best at (150,200) and Date at (450,200), Games
                        // Played at (150,250), Games won at (150,300) and Percentage at (450,300).
                        switch (gameType)
                        {
                            case 1:
                                // Date built from chuJiTime with unpadded Month and Day.
                                spriteBatch.DrawString(
                            settingFont,
                            "Date: " + chuJiTime.Year.ToString() + "-" + chuJiTime.Month.ToString() + "-" + chuJiTime.Day.ToString(),
                            new Microsoft.Xna.Framework.Vector2(450, 200),
                            Microsoft.Xna.Framework.Color.Black);
                                // Best for gameType 1 is chuJiFast, matching the Beginner row of
                                // the records panel.
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Best: " + new System.Text.StringBuilder().AppendFormat("{0}", chuJiFast),
                                    new Microsoft.Xna.Framework.Vector2(150, 200),
                                    Microsoft.Xna.Framework.Color.Black);
                                // Played count on its own line at y 250.
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Games Played: " + new System.Text.StringBuilder().AppendFormat("{0}", chuJiPlayed),
                                    new Microsoft.Xna.Framework.Vector2(150, 250),
                                    Microsoft.Xna.Framework.Color.Black);
                                // Multiplying before dividing keeps precision if the counters are
                                // integers: 3 won of 4 played gives 300 / 4 = 75, and with
                                // integers 2 of 3 gives 200 / 3 = 66, truncated.
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Percentage: " + new System.Text.StringBuilder().AppendFormat("{0}%", chuJiWon * 100 / chuJiPlayed),
                                    new Microsoft.Xna.Framework.Vector2(450, 300),
                                    Microsoft.Xna.Framework.Color.Black);
                                // Won count at the left of the y 300 line, next to the percentage
                                // at the right.
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Games won: " + new System.Text.StringBuilder().AppendFormat("{0}", chuJiWon),
                                    new Microsoft.Xna.Framework.Vector2(150, 300),
                                    Microsoft.Xna.Framework.Color.Black);
                                break;
                            // gameType 2 uses the zhongJi fields.
                            case 2:
                                spriteBatch.DrawString(
                            settingFont,
                            "Date: " + zhongJiTime.Year.ToString() + "-" + zhongJiTime.Month.ToString() + "-" + zhongJiTime.Day.ToString(),
                            new Microsoft.Xna.Framework.Vector2(450, 200),
                            Microsoft.Xna.Framework.Color.Black);
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Best: " + new System.Text.StringBuilder().AppendFormat("{0}", zhongJiFast),
                                    new Microsoft.Xna.Framework.Vector2(150, 200),
                                    Microsoft.Xna.Framework.Color.Black);
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Games Played: " + new System.Text.StringBuilder().AppendFormat("{0}", zhongJiPlayed),
                                    new Microsoft.Xna.Framework.Vector2(150, 250),
                                    Microsoft.Xna.Framework.Color.Black);
                                // Same won * 100 / played rule with zhongJiwon and zhongJiPlayed.
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Percentage: " + new System.Text.StringBuilder().AppendFormat("{0}%", zhongJiwon * 100 / zhongJiPlayed),
                                    new Microsoft.Xna.Framework.Vector2(450, 300),
                                    Microsoft.Xna.Framework.Color.Black);
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Games won: " + new System.Text.StringBuilder().AppendFormat("{0}", zhongJiwon),
                                    new Microsoft.Xna.Framework.Vector2(150, 300),
                                    Microsoft.Xna.Framework.Color.Black);
                                break;
                            // gameType 3 uses the gaoJi fields.
                            case 3:
                                spriteBatch.DrawString(
                            settingFont,
                            "Date: " + gaoJiTime.Year.ToString() + "-" + gaoJiTime.Month.ToString() + "-" + gaoJiTime.Day.ToString(),
                            new Microsoft.Xna.Framework.Vector2(450, 200),
                            Microsoft.Xna.Framework.Color.Black);
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Best: " + new System.Text.StringBuilder().AppendFormat("{0}", gaoJiFast),
                                    new Microsoft.Xna.Framework.Vector2(150, 200),
                                    Microsoft.Xna.Framework.Color.Black);
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Games Played: " + new System.Text.StringBuilder().AppendFormat("{0}", gaoJiPlayed),
                                    new Microsoft.Xna.Framework.Vector2(150, 250),
                                    Microsoft.Xna.Framework.Color.Black);
                                // Same percentage rule: 1 won of 8 played gives 100 / 8, or 12
                                // with integer division.
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Percentage: " + new System.Text.StringBuilder().AppendFormat("{0}%", gaoJiWon * 100 / gaoJiPlayed),
                                    new Microsoft.Xna.Framework.Vector2(450, 300),
                                    Microsoft.Xna.Framework.Color.Black);
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Games won: " + new System.Text.StringBuilder().AppendFormat("{0}", gaoJiWon),
                                    new Microsoft.Xna.Framework.Vector2(150, 300),
                                    Microsoft.Xna.Framework.Color.Black);
                                break;
                            // gameType 4 uses the easy fields.
                            case 4:
                                spriteBatch.DrawString(
                            settingFont,
                            "Date: " + easyTime.Year.ToString() + "-" + easyTime.Month.ToString() + "-" + easyTime.Day.ToString(),
                            new Microsoft.Xna.Framework.Vector2(450, 200),
                            Microsoft.Xna.Framework.Color.Black);
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Best: " + new System.Text.StringBuilder().AppendFormat("{0}", easyFast),
                                    new Microsoft.Xna.Framework.Vector2(150, 200),
                                    Microsoft.Xna.Framework.Color.Black);
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Games Played: " + new System.Text.StringBuilder().AppendFormat("{0}", easyPlayed),
                                    new Microsoft.Xna.Framework.Vector2(150, 250),
                                    Microsoft.Xna.Framework.Color.Black);
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Percentage: " + new System.Text.StringBuilder().AppendFormat("{0}%", easyWon * 100 / easyPlayed),
                                    new Microsoft.Xna.Framework.Vector2(450, 300),
                                    Microsoft.Xna.Framework.Color.Black);
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Games won: " + new System.Text.StringBuilder().AppendFormat("{0}", easyWon),
                                    new Microsoft.Xna.Framework.Vector2(150, 300),
                                    Microsoft.Xna.Framework.Color.Black);
                                break;
                            // gameType 5 uses the normal fields.
                            case 5:
                                spriteBatch.DrawString(
                            settingFont,
                            "Date: " + normalTime.Year.ToString() + "-" + normalTime.Month.ToString() + "-" + normalTime.Day.ToString(),
                            new Microsoft.Xna.Framework.Vector2(450, 200),
                            Microsoft.Xna.Framework.Color.Black);
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Best: " + new System.Text.StringBuilder().AppendFormat("{0}", normalFast),
                                    new Microsoft.Xna.Framework.Vector2(150, 200),
                                    Microsoft.Xna.Framework.Color.Black);
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Games Played: " + new System.Text.StringBuilder().AppendFormat("{0}", normalPlayed),
                                    new Microsoft.Xna.Framework.Vector2(150, 250),
                                    Microsoft.Xna.Framework.Color.Black);
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Percentage: " + new System.Text.StringBuilder().AppendFormat("{0}%", normalWon * 100 / normalPlayed),
                                    new Microsoft.Xna.Framework.Vector2(450, 300),
                                    Microsoft.Xna.Framework.Color.Black);
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Games won: " + new System.Text.StringBuilder().AppendFormat("{0}", normalWon),
                                    new Microsoft.Xna.Framework.Vector2(150, 300),
                                    Microsoft.Xna.Framework.Color.Black);
                                break;
                            // gameType 6 uses the difficult fields.
                            case 6:
                                spriteBatch.DrawString(
                            settingFont,
                            "Date: " + difficultTime.Year.ToString() + "-" + difficultTime.Month.ToString() + "-" + difficultTime.Day.ToString(),
                            new Microsoft.Xna.Framework.Vector2(450, 200),
                            Microsoft.Xna.Framework.Color.Black);
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Best: " + new System.Text.StringBuilder().AppendFormat("{0}", difficultFast),
                                    new Microsoft.Xna.Framework.Vector2(150, 200),
                                    Microsoft.Xna.Framework.Color.Black);
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Games Played: " + new System.Text.StringBuilder().AppendFormat("{0}", difficultPlayed),
                                    new Microsoft.Xna.Framework.Vector2(150, 250),
                                    Microsoft.Xna.Framework.Color.Black);
                                // Same percentage rule with difficultWon and difficultPlayed.
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Percentage: " + new System.Text.StringBuilder().AppendFormat("{0}%", difficultWon * 100 / difficultPlayed),
                                    new Microsoft.Xna.Framework.Vector2(450, 300),
                                    Microsoft.Xna.Framework.Color.Black);
                                spriteBatch.DrawString(
                                    settingFont,
                                    "Games won: " + new System.Text.StringBuilder().AppendFormat("{0}", difficultWon),
                                    new Microsoft.Xna.Framework.Vector2(150, 300),
                                    Microsoft.Xna.Framework.Color.Black);
                                break;
                        }
                    }
                    // Two buttons inside the panel: Again at (150,360) and Exit at (450,360), each
                    // 200x60 without the inset used elsewhere; they are drawn on every game-over,
                    // whatever the branch above.
                    spriteBatch.Draw(
                        whiteTu,
                        new Microsoft.Xna.Framework.Rectangle(150, 360, 200, 60),
                        Microsoft.Xna.Framework.Color.Blue);
                    // Text is centered horizontally, (200 - width) / 2 past the box's left edge,
                    // but its y is the box top 360, so it is not centered vertically.
                    spriteBatch.DrawString(
                            gameFont,
                            "Again",//探测字符串多大，然后设定位置
                            new Microsoft.Xna.Framework.Vector2(150 + (200 - gameFont.MeasureString("Again").X) / 2, 360),
                            Microsoft.Xna.Framework.Color.White);
                    // Exit box, 100 pixels right of the panel's center line at 400, mirroring the
                    // Again box on the left.
                    spriteBatch.Draw(
                            whiteTu,
                            new Microsoft.Xna.Framework.Rectangle(450, 360, 200, 60),
                            Microsoft.Xna.Framework.Color.Blue);
                    // Same horizontal centering with box left 450.
                    spriteBatch.DrawString(
                            gameFont,
                            "Exit",//探测字符串多大，然后设定位置
                            new Microsoft.Xna.Framework.Vector2(450 + (200 - gameFont.MeasureString("Exit").X) / 2, 360),
                            Microsoft.Xna.Framework.Color.White);
                }
            }
            // End sends the batched sprites in the order they were submitted; it runs once, after
            // whichever screen was drawn.
            spriteBatch.End();
            // base.Draw lets the framework draw its registered drawable components after this
            // frame's sprites.
            base.Draw(gameTime);
        }
    }
}
