/*
 * Holds process-wide editor and download settings as static fields behind plain get/set
 * properties, so every form reads and writes one shared copy with no locking or change
 * notification. GetRotate rescales a rectangle using the stored Height and Width. The serial
 * download settings (port name, baud-rate index, packet head and tail) round-trip through the
 * DOWNLOAD section of an INI file via the Win32 private profile functions. ReadComSet loads them
 * into the properties and WriteComset saves the properties back, so ReadComSet, or explicit
 * assignment, must run before WriteComset.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

namespace RenreDor
{
    public class Globel
    {
        
        /// <summary>
        /// 项目文件路径
        /// </summary>
        private static string _projectPath;

        public static string ProjectPath
        {
            get
            {
                return Globel._projectPath;
            }
            set
            {
                Globel._projectPath = value;
            }
        }
     
        /// <summary>
        /// 画面高度
        /// </summary>
        private static int _Height;

        /// <summary>
        /// Height and Width both start at zero and feed GetRotate's ratio, so Width must be set to
        /// a nonzero value before that method is called.
        /// </summary>
        public static int Height
        {
            get
            {
                return Globel._Height;
            }
            set
            {
                Globel._Height = value;
            }
        }
        /// <summary>
        /// 画面宽度
        /// </summary>
        private static int _Width;

        public static int Width
        {
            get { return Globel._Width; }
            set { Globel._Width = value; }
        }
        /// <summary>
        /// Computed during type initialization from the folder of the running executable; both INI
        /// methods read and write only this file in its Config subfolder.
        /// </summary>
        private static string Inipath = System.Windows.Forms.Application.StartupPath + "\\Config\\Terminal.ini";
      
        /// <summary>
        /// 显示文字
        /// </summary>
        private static bool _ShowText;

        public static bool ShowText
        {
            get { return Globel._ShowText; }
            set { Globel._ShowText = value; }
        }
      
        /// <summary>
        /// 项目文件路径
        /// </summary>
        private static string _PrjFilePath;

        /// <summary>
        /// Stored separately from ProjectPath even though both carry the same description;
        /// assigning one leaves the other unchanged.
        /// </summary>
        public static string PrjFilePath
        {
            get
            {
                return Globel._PrjFilePath;
            }
            set
            {
                Globel._PrjFilePath = value;
            }
        }
        
        /// <summary>
        /// 屏幕方向
        /// </summary>
        private static bool _IsRoate;

        public static bool IsRoate
        {
            get
            {
                return Globel._IsRoate;
            }
            set
            {
                Globel._IsRoate = value;
            }
        }
      
        /// <summary>
        /// 滑动取消
        /// </summary>
        private static int _RightCancel;

        public static int RightCancel
        {
            get
            {
                return Globel._RightCancel;
            }
            set
            {
              Globel._RightCancel = value;
            }
        }
       
        /// <summary>
        /// 上传数据自动生成描述文件
        /// </summary>
        private static bool _AutoData;

        public static bool AutoData
        {
            get
            {
                return Globel._AutoData;
            }
            set
            {
                Globel._AutoData = value;
            }
        }
        
        /// <summary>
        /// 是否按住Ctrl键
        /// </summary>
        private static bool _KeyCtrl;

        public static bool KeyCtrl
        {
            get
            {
                return Globel._KeyCtrl;
            }
            set
            {
                Globel._KeyCtrl = value;
            }
        }
        
      
        /// <summary>
        /// 当前选择字库
        /// </summary>
        private static ushort _FontID;

        /// <summary>
        /// FontID, ColorValue, FontSize and IconDisMode are unsigned 16-bit, so they range from 0
        /// to 65535 and stay 0 until assigned.
        /// </summary>
        public static ushort FontID
        {
            get
            {
                return Globel._FontID;
            }
            set
            {
                Globel._FontID = value;
            }
        }
       
        /// <summary>
        /// 当前选择汉字字体颜色角标。
        /// </summary>
        private static ushort _ColorValue;

        public static ushort ColorValue
        {
            get
            {
                return Globel._ColorValue;
            }
            set
            {
                Globel._ColorValue = value;
            }
        }
      
        /// <summary>
        /// 当前选择汉字字体大小。
        /// </summary>
        private static ushort _FontSize;

        public static ushort FontSize
        {
            get
            {
                return Globel._FontSize;
            }
            set
            {
                Globel._FontSize = value;
            }
        }
     
        /// <summary>
        /// 当前图库中dis里图标的显示模式
        /// </summary>
        private static ushort _IconDisMode;

        public static ushort IconDisMode
        {
            get
            {
                return Globel._IconDisMode;
            }
            set
            {
                Globel._IconDisMode = value;
            }
        }
       
        /// <summary>
        /// 当前显示倍数
        /// </summary>
        private static string _TmpZoom;

        public static string TmpZoom
        {
            get
            {
                return Globel._TmpZoom;
            }
            set
            {
                Globel._TmpZoom = value;
            }
        }
       
        /// <summary>
        /// 当前背景倍数
        /// </summary>
        private static float _EditorZoom;

        public static float EditorZoom
        {
            get
            {
                return Globel._EditorZoom;
            }
            set
            {
                Globel._EditorZoom = value;
            }
        }

        #region  对话框中将要用到的变量
        /// <summary>
        /// 全局变量，变量空间是否已经读取
        /// </summary>
        private static bool _ReadCom = false;

        /// <summary>
        /// Starts explicitly false, and nothing in this class sets it, so it changes only when
        /// other code assigns the property.
        /// </summary>
        public static bool ReadCom
        {
            get
            {
                return Globel._ReadCom;
            }
            set
            {
                Globel._ReadCom = value;
            }
        }
       
        /// <summary>
        /// 全局变量，变量读取循环标志
        /// </summary>
        private static int _ReadFlag;

        public static int ReadFlag
        {
            get
            {
                return Globel._ReadFlag;
            }
            set
            {
                Globel._ReadFlag = value;
            }
        }
       
        /// <summary>
        /// 读取变量空间最大变量个数
        /// </summary>
        private static int _VarCount;

        public static int VarCount
        {
            get
            {
                return Globel._VarCount;
            }
            set
            {
                Globel._VarCount = value;
            }
        }
        
        /// <summary>
        /// 当前的串口
        /// </summary>
        private static string _CurrCom;

        public static string CurrCom
        {
            get
            {
                return Globel._CurrCom;
            }
            set
            {
                Globel._CurrCom = value;
            }
        }
        /// <summary>
        /// 当前串口的通讯波特率的下标
        /// </summary>
        private static int _CurrBaudRateIndex;

        /// <summary>
        /// Holds an index, not a rate; ReadComSet also uses its current value as the fallback when
        /// the INI key is absent.
        /// </summary>
        public static int CurrBaudRateIndex
        {
            get
            {
                return Globel._CurrBaudRateIndex;
            }
            set
            {
                Globel._CurrBaudRateIndex = value;
            }
        }
        
        /// <summary>
        /// 数据包头
        /// </summary>
        private static string _CurrPackT;

        public static string CurrPackT
        {
            get
            {
                return Globel._CurrPackT;
            }
            set
            {
                Globel._CurrPackT = value;
            }
        }
        
        /// <summary>
        /// 数据包 包尾
        /// </summary>
        private static string _CurrPackW;

        public static string CurrPackW
        {
            get
            {
                return Globel._CurrPackW;
            }
            set
            {
                Globel._CurrPackW = value;
            }
        }
       
        #endregion
        
        /// <summary>
        /// 获取旋转图片画面
        /// </summary>
        public static Rectangle GetRotate(Rectangle rect)

        { 
                // X and Width are scaled by Height/Width, and Y and Height by the inverse. For
                // example, with Width 800 and Height 480, ratiow is 0.6, so rect (100, 50, 200,
                // 100) gives newx 60 and newwidth 120. ratioh is then about 1.667, giving newy
                // 83.3 and newheight 166.7.
                double ratiow = (double)Globel.Height / Globel.Width;
                double newx = rect.X * ratiow;
                double newwidth = rect.Width * ratiow;

                double ratioh = 1 / ratiow;
                double newy = rect.Y * ratioh;
                double newheight = rect.Height * ratioh;

                // Casting to int truncates toward zero, so the example becomes (60, 83, 120, 166);
                // fractional pixels are dropped, not rounded.
                return new Rectangle((int)newx, (int)newy, (int)newwidth, (int)newheight);
        }
        /// <summary>
        /// 所有图片库
        /// </summary>
        public static Dictionary<ushort, string> Refimglist = new Dictionary<ushort, string>(1024);
          

        /// <summary>
        /// Declared without a CharSet, so strings marshal as ANSI and the runtime binds to the
        /// A-suffixed kernel32 entry points; all three take the INI path as their last argument.
        /// </summary>
        [DllImport("kernel32")]
        private static extern bool WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileInt(string section, string key, int def, string filePath);
        public static bool ReadComSet()
        {
            // One 255-character buffer is reused for every string read. Each
            // GetPrivateProfileString call overwrites it, and ToString is taken right after each
            // call so the value is copied out before the next read replaces it.
            StringBuilder temp = new StringBuilder(255);
            // A missing key or file yields the empty default, so CurrCom, CurrPackT and CurrPackW
            // are non-null strings after this method.
            GetPrivateProfileString("DOWNLOAD", "CurrCom", "", temp, 255, Inipath);
            Globel.CurrCom = temp.ToString();
            // Passing the current CurrBaudRateIndex as the default keeps the existing index when
            // the key is missing; for example, if it was 3 and the INI has no CurrBaudRate entry,
            // it stays 3.
            Globel.CurrBaudRateIndex = GetPrivateProfileInt("DOWNLOAD", "CurrBaudRate", CurrBaudRateIndex, Inipath);
            GetPrivateProfileString("DOWNLOAD", "PackHead", "", temp, 255,Inipath);
            Globel.CurrPackT = temp.ToString();
            GetPrivateProfileString("DOWNLOAD", "PackEnd", "", temp, 255, Inipath);
            Globel.CurrPackW = temp.ToString();
            // Returns true without checking what the native calls reported.
            return true;
        }
        public static bool WriteComset()
        {
            // ToString on the three string properties needs them non-null, which a prior
            // ReadComSet ensures. A null value throws NullReferenceException before any later key
            // is written.
            WritePrivateProfileString("DOWNLOAD", "CurrCom", Globel.CurrCom.ToString(), Inipath);
            // The index is written as decimal text, which GetPrivateProfileInt parses back into
            // the same integer on the next ReadComSet.
            WritePrivateProfileString("DOWNLOAD", "CurrBaudRate", Globel.CurrBaudRateIndex.ToString(),Inipath);
            WritePrivateProfileString("DOWNLOAD", "PackHead", Globel.CurrPackT.ToString(),Inipath);
            WritePrivateProfileString("DOWNLOAD", "PackEnd", Globel.CurrPackW.ToString(),Inipath);
            // Returns true whether or not WritePrivateProfileString succeeded.
            return true;
        }
    }
}
