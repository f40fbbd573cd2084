// Stand-in for the DX Library (DxLibDLL/DxLib.dll), which no registry serves and which cannot run
// here. It holds only the members that src/ calls: a Windows Forms window shows an off-screen
// bitmap that System.Drawing draws on, keys are read from that window, and sound plays nothing
// (there is no audio device), though each sound handle keeps whether it was played or stopped.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;

namespace DxLibDLL
{
    public static class DX
    {
        public const int TRUE = 1, FALSE = 0;
        public const int DX_BLENDMODE_NOBLEND = 0, DX_BLENDMODE_ALPHA = 1;
        public const int DX_SCREEN_BACK = -2;
        public const int DX_PLAYTYPE_BACK = 1, DX_PLAYTYPE_LOOP = 3;
        public const int DX_INPUT_KEY_PAD1 = 0x1001;
        public const int PAD_INPUT_DOWN = 0x1, PAD_INPUT_LEFT = 0x2, PAD_INPUT_RIGHT = 0x4, PAD_INPUT_UP = 0x8;
        public const int PAD_INPUT_1 = 0x10, PAD_INPUT_2 = 0x20, PAD_INPUT_3 = 0x40, PAD_INPUT_4 = 0x80, PAD_INPUT_5 = 0x100,
            PAD_INPUT_6 = 0x200, PAD_INPUT_7 = 0x400, PAD_INPUT_8 = 0x800, PAD_INPUT_9 = 0x1000, PAD_INPUT_10 = 0x2000;

        // The keyboard side of pad 1, as in the library's default map.
        static readonly Dictionary<Keys, int> padKeys = new Dictionary<Keys, int> {
            { Keys.Down, PAD_INPUT_DOWN }, { Keys.Left, PAD_INPUT_LEFT }, { Keys.Right, PAD_INPUT_RIGHT }, { Keys.Up, PAD_INPUT_UP },
            { Keys.Z, PAD_INPUT_1 }, { Keys.X, PAD_INPUT_2 }, { Keys.C, PAD_INPUT_3 }, { Keys.A, PAD_INPUT_4 }, { Keys.S, PAD_INPUT_5 },
            { Keys.D, PAD_INPUT_6 }, { Keys.Q, PAD_INPUT_7 }, { Keys.W, PAD_INPUT_8 }, { Keys.Escape, PAD_INPUT_9 }, { Keys.Space, PAD_INPUT_10 } };

        static int width = 640, height = 480;
        static string title = string.Empty;
        static Bitmap screen = new Bitmap(width, height);
        static Graphics canvas = Graphics.FromImage(screen);
        static Window window;
        static readonly ImageAttributes blend = new ImageAttributes();
        static string fontName;
        static int fontSize = 16;
        static Font font;
        static readonly List<Image> images = new List<Image>();
        static readonly List<bool> sounds = new List<bool>();
        static readonly Random random = new Random();

        // Stretched images keep their edges instead of fading out at the borders.
        static DX() { blend.SetWrapMode(WrapMode.TileFlipXY); }

        class Window : Form
        {
            public readonly HashSet<Keys> held = new HashSet<Keys>();

            public Window()
            {
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }
            protected override bool IsInputKey(Keys keyData) { return true; }
            protected override void OnKeyDown(KeyEventArgs e) { held.Add(e.KeyCode); }
            protected override void OnKeyUp(KeyEventArgs e) { held.Remove(e.KeyCode); }
            protected override void OnDeactivate(EventArgs e) { held.Clear(); }
            protected override void OnPaint(PaintEventArgs e) { e.Graphics.DrawImageUnscaled(screen, 0, 0); }
        }

        // Window
        public static int SetMainWindowText(string text) { title = text; return 0; }
        /// <summary>
        /// The flag is ignored, so this stub always opens a fixed-size window, whereas the DX
        /// Library switches to full screen when given FALSE.
        /// </summary>
        public static int ChangeWindowMode(int flag) { return 0; }
        public static int SetDrawScreen(int screenType) { return 0; }
        public static int SetWaitVSyncFlag(int flag) { return 0; }
        public static int SetUseDXArchiveFlag(int flag) { return 0; }
        public static int SetDXArchiveExtension(string extension) { return 0; }

        public static int SetGraphMode(int w, int h, int colorBitDepth)
        {
            width = w;
            height = h;
            canvas.Dispose();
            screen.Dispose();
            screen = new Bitmap(w, h);
            canvas = Graphics.FromImage(screen);
            return 0;
        }

        public static int DxLib_Init()
        {
            try
            {
                window = new Window { Text = title, ClientSize = new Size(width, height), FormBorderStyle = FormBorderStyle.FixedSingle, MaximizeBox = false };
                window.Show();
                Application.DoEvents();
                return 0;
            }
            catch (Exception)
            {
                window = null;
                return -1;
            }
        }

        public static int DxLib_End()
        {
            if (window != null) window.Close();
            return 0;
        }

        public static int ProcessMessage()
        {
            if (window == null || window.IsDisposed) return -1;
            Application.DoEvents();
            return window.IsDisposed ? -1 : 0;
        }

        public static int ClearDrawScreen()
        {
            canvas.Clear(Color.Black);
            return 0;
        }

        public static int ScreenFlip()
        {
            if (window != null && !window.IsDisposed)
            {
                window.Invalidate();
                window.Update();
            }
            return 0;
        }

        // Images: handle n is images[n - 1], so 0 and -1 are never handles.
        static Image Get(int handle) { return handle >= 1 && handle <= images.Count ? images[handle - 1] : null; }

        static int Add(Image image)
        {
            images.Add(image);
            return images.Count;
        }

        public static int LoadGraph(string fileName)
        {
            try { return Add(new Bitmap(fileName.Replace('\\', '/'))); }
            catch (Exception) { return -1; }
        }

        public static int DerivationGraph(int srcX, int srcY, int width, int height, int srcHandle)
        {
            Bitmap image = Get(srcHandle) as Bitmap;
            return image == null ? -1 : Add(image.Clone(new Rectangle(srcX, srcY, width, height), image.PixelFormat));
        }

        // Draws the part (srcX, srcY, w, h) of the image so that its top left lands on (x1, y1) and
        // its bottom right on (x2, y2); x2 < x1 mirrors it. An empty area draws nothing.
        static int Draw(Image image, int x1, int y1, int x2, int y2, int srcX, int srcY, int w, int h)
        {
            if (x1 == x2 || y1 == y2) return 0;
            Point[] corners = { new Point(x1, y1), new Point(x2, y1), new Point(x1, y2) };
            canvas.DrawImage(image, corners, new Rectangle(srcX, srcY, w, h), GraphicsUnit.Pixel, blend);
            return 0;
        }

        public static int DrawGraph(int x, int y, int grHandle, int transFlag)
        {
            Image image = Get(grHandle);
            return image == null ? 0 : Draw(image, x, y, x + image.Width, y + image.Height, 0, 0, image.Width, image.Height);
        }

        public static int DrawTurnGraph(int x, int y, int grHandle, int transFlag)
        {
            Image image = Get(grHandle);
            return image == null ? 0 : Draw(image, x + image.Width, y, x, y + image.Height, 0, 0, image.Width, image.Height);
        }

        public static int DrawExtendGraph(int x1, int y1, int x2, int y2, int grHandle, int transFlag)
        {
            Image image = Get(grHandle);
            return image == null ? 0 : Draw(image, x1, y1, x2, y2, 0, 0, image.Width, image.Height);
        }

        /// <summary>
        /// turnFlag is ignored, so the part is never mirrored here, unlike the DX Library, which
        /// flips it when turnFlag is TRUE.
        /// </summary>
        public static int DrawRectGraph(int destX, int destY, int srcX, int srcY, int width, int height, int grHandle, int transFlag, int turnFlag)
        {
            Image image = Get(grHandle);
            return image == null || width <= 0 || height <= 0 ? 0 : Draw(image, destX, destY, destX + width, destY + height, srcX, srcY, width, height);
        }

        public static int SetDrawBlendMode(int blendMode, int blendParam)
        {
            if (blendMode == DX_BLENDMODE_ALPHA) blend.SetColorMatrix(new ColorMatrix { Matrix33 = blendParam / 255f });
            else blend.ClearColorMatrix();
            return 0;
        }

        // Text
        public static int GetColor(int red, int green, int blue) { return (red << 16) | (green << 8) | blue; }
        public static int ChangeFont(string name) { fontName = name; font = null; return 0; }
        public static int SetFontSize(int size) { fontSize = size; font = null; return 0; }

        public static int DrawString(int x, int y, string text, int color)
        {
            // A font that is not installed falls back to the system's default.
            if (font == null) font = new Font(fontName ?? FontFamily.GenericSansSerif.Name, fontSize, GraphicsUnit.Pixel);
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, Color.FromArgb(color))))
                canvas.DrawString(text, font, brush, x, y);
            return 0;
        }

        // Input
        public static int GetJoypadInputState(int inputType)
        {
            // inputType is ignored and only keyboard keys held in the window count, while the DX
            // Library with DX_INPUT_KEY_PAD1 also merges in the first joypad.
            int state = 0;
            if (window != null)
                foreach (Keys key in window.held)
                    if (padKeys.TryGetValue(key, out int bit)) state |= bit;
            return state;
        }

        // 1 is the library's KEY_INPUT_ESCAPE.
        public static int CheckHitKey(int keyCode)
        {
            // Only code 1 can read as pressed in this stub; the DX Library reports any key code
            // that is held.
            return keyCode == 1 && window != null && window.held.Contains(Keys.Escape) ? 1 : 0;
        }

        // Time and chance
        public static int GetNowCount() { return Environment.TickCount; }
        public static int WaitTimer(int waitTime) { Thread.Sleep(waitTime); return 0; }
        public static int GetRand(int randMax) { return random.Next(randMax + 1); }

        // Sound: handle n is sounds[n - 1], true while it is marked playing.
        public static int LoadSoundMem(string fileName)
        {
            // The file is never opened and a handle is always returned, unlike the DX Library,
            // which gives -1 when it cannot load the sound.
            sounds.Add(false);
            return sounds.Count;
        }

        static int Mark(int soundHandle, bool playing)
        {
            if (soundHandle < 1 || soundHandle > sounds.Count) return -1;
            sounds[soundHandle - 1] = playing;
            return 0;
        }

        /// <summary>
        /// playType is ignored and nothing ends on its own, so CheckSoundMem keeps giving 1 until
        /// StopSoundMem, whereas in the DX Library a sound played with DX_PLAYTYPE_BACK stops
        /// counting as playing once it finishes.
        /// </summary>
        public static int PlaySoundMem(int soundHandle, int playType) { return Mark(soundHandle, true); }
        public static int StopSoundMem(int soundHandle) { return Mark(soundHandle, false); }
        public static int ChangeVolumeSoundMem(int volumePal, int soundHandle) { return 0; }

        public static int CheckSoundMem(int soundHandle)
        {
            if (soundHandle < 1 || soundHandle > sounds.Count) return -1;
            return sounds[soundHandle - 1] ? 1 : 0;
        }
    }
}
