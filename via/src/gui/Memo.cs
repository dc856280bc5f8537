/*
 * Behavior that draws its Text as debug text at the owning GameObject's position plus Offset, in
 * both play and edit updates, using the configured alignment, size, color and depth test.
 */
using via.attribute;
using via.hid;

namespace via.gui
{
    public class Memo : Behavior
    {
        [Description("表示する文字列")]
        [MultilineTextBox]
        public string Text = "Memo Text";

        [Description("フォントサイズ")]
        public Size FontSize = new Size(32, 32);

        [Description("レイアウトの基準位置")]
        public PageAlignment Alignment = PageAlignment.CenterCenter;

        [Description("深度テストを行うかどうか")]
        public bool DepthTest = true;

        [Description("表示座標オフセット")]
        public vec3 Offset;

        [Description("文字の表示色")]
        public Color Color = Color.White;

        private bool systemEnable;
        
        public Memo() :base()
        {
            // Read once at construction, so later changes to GUISystem.MemoEnable do not affect an
            // existing Memo.
            systemEnable = GUISystem.MemoEnable;
        }

        public override void update()
        {
            if(!systemEnable)
            {
                // During play a disabled system also switches this behavior off, while editUpdate
                // only skips drawing.
                Enabled = false;
                return;
            }
            draw();
        }
        public override void editUpdate()
        {
            if(!systemEnable)
                return;
            draw();
        }

        private void draw()
        {
            //表示する文字列に入力がなければ描画しない
            if (string.IsNullOrEmpty(Text)) return;

            if(GameObject.Draw == false)
            {
                return;
            }

            Transform t = GameObject.Transform;
            vec3 pos = t.Position;

            pos += Offset;

            debug.drawString(Text, Alignment, pos, FontSize, Color, DepthTest);
        }
    }
}
