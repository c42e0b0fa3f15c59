/*
 * Builds the short byte frames sent over a serial link to ICS servo motors, and keeps an EEPROM
 * image that typed properties read and write. Each frame starts with a MainCommands base plus the
 * servo ID, then a sub-command and any data bytes; nothing here sends or parses frames. The image
 * lives in the shared list eepromData, where every one-byte parameter takes two adjacent entries
 * holding its high and low 4-bit halves, and each pulse limit takes four entries. Ics2Command and
 * Ics3Command lay differently named properties over the same indexes, with Ics3 adding clamping;
 * because Ics3Command inherits the Ics2 properties, both views act on one list. initialCheck must
 * fill the list before any indexed access; the Ics2 and Ics3 constructors do this, and every
 * setter repeats the check. componentConfig is a separate holder that clamps one integer between a
 * minimum and a maximum.
 */
using System.Collections.Generic;
namespace IcsBaseClass
{
    /// <summary>
    /// Declares no members of its own, so its behaviour and initialisation come from its base
    /// class.
    /// </summary>
    public class KRS6003 : Ics3_5Command
    {
        public KRS6003() { }
    }
    /// <summary>
    /// ICSサーボの基本クラス
    /// </summary>
    public class IcsBaseCommand
    {
        #region basic-property
        private string name;
        /// <summary>
        /// In this class, Name, IcsVersion and the public eepromData field are the members
        /// XmlSerializer writes out; the port properties below carry XmlIgnore and are left out.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        private float icsVersion;
        public float IcsVersion
        {
            get { return this.icsVersion; }
            set { this.icsVersion = value; }
        }
        #endregion

        #region port-property
        private byte baudrate;
        [System.Xml.Serialization.XmlIgnore]
        public byte Baudrate
        {
            get { return this.baudrate; }
            set { this.baudrate = value; }
        }

        private byte id;
        [System.Xml.Serialization.XmlIgnore]
        public byte ID
        {
            get { return this.id; }
            // A value above 31 is replaced with 0 instead of being rejected, so setting 40 stores
            // 0, while 0 through 31 are stored unchanged. The frame builders below take their own
            // ID argument and do not read this property.
            set
            {
                if (value > 31)
                    value = 0;
                this.id = value;
            }
        }
        public enum Baudrates
        {
            /// <summary>
            /// Members hold the numeric rates directly, so casting one to int gives 115200, 625000
            /// or 1250000.
            /// </summary>
            Slow = 115200,
            Normal = 625000,
            Fast = 1250000
        }
        #endregion

        #region serial-command
        /// <summary>
        /// サーボモータを目標角度に [2.08度]/[1pulse] ぶんだけ移動させる
        /// </summary>
        /// <param name="ID">サーボモーターのID</param>
        /// <param name="pos">0~16383</param>
        /// <returns>シリアル信号の送信配列</returns>
        public byte[] SetPosition(byte ID, int pos)
        {
            // The target goes into two 7-bit bytes after the header. For pos 7500 the frame is
            // 0x80 + ID, then 7500 >> 7 = 58, then 7500 & 127 = 76, and 58 * 128 + 76 gives 7500
            // back. Keeping pos within 0..16383 keeps pos >> 7 below 128.
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            // While ID is 0..31, the sum stays inside the base's block of 32 values. For example
            // 0x80 + 5 = 0x85, which is still below READ at 0xA0.
            list.Add((byte)((byte)MainCommands.POSITION + ID));
            list.Add((byte)(pos >> 7));
            list.Add((byte)(pos & 127));
            return (byte[])list.ToArray(typeof(byte));
        }
        /// <summary>
        /// 現在角度を取得する
        /// パケットしか送受信しないので，角度は取得できない．
        /// 角度の取得には別のメソッドを使用
        /// </summary>
        /// <param name="ID">サーボモーターのID</param>
        /// <returns>ダミーコマンド</returns>
        public byte[] GetPositionCommand(byte ID)
        {
            // Has the same shape as SetPosition but with both 7-bit fields set to 0, so ID 5 gives
            // [0x85, 0, 0].
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            list.Add((byte)((byte)MainCommands.POSITION + ID));
            list.Add((byte)0);
            list.Add((byte)0);
            return (byte[])list.ToArray(typeof(byte));
        }
        /// <summary>
        /// ICSサーボモータのコマンドセット
        /// </summary>
        /// <param name="ID">サーボモータのID</param>
        /// <param name="sc">書き込みに使用・EEPROM・ストレッチ・スピード</param>
        /// <param name="data">データまたは一般コマンド</param>
        /// <returns>シリアルポート送信信号用の配列</returns>
        public byte[] setBaseCommand(byte ID, byte sc, params byte[] data)
        {
            // The frame is WRITE + ID, then the sub-command, then every data byte in order, so its
            // length is 2 + data.Length. With no data arguments, params supplies an empty array
            // and the frame has two bytes. ID 3, Stretch and data 60 give [0xC3, 0x01, 60].
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            list.Add((byte)((byte)MainCommands.WRITE + ID));
            list.Add(sc);
            list.AddRange(data);
            return (byte[])list.ToArray(typeof(byte));
        }
        /// <summary>
        /// ICSサーボモータのコマンドセット
        /// </summary>
        /// <param name="ID">サーボモータのID</param>
        /// <param name="sc">読み込みに使用・EEPROM・ストレッチ・スピード</param>
        /// <returns>シリアルポート送信信号用の配列</returns>
        public byte[] getBaseCommand(byte ID, byte sc)
        {
            // Read requests are always two bytes: READ + ID, then the sub-command. GetSpeed(2)
            // yields [0xA2, 0x02].
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            list.Add((byte)((byte)MainCommands.READ + ID));
            list.Add(sc);
            return (byte[])list.ToArray(typeof(byte));
        }

        /// <summary>
        /// The wrappers below only choose the SubCommands value. SetSpeed forwards its params array
        /// as given, so SetSpeed(1, 40) gives [0xC1, 0x02, 40].
        /// </summary>
        public byte[] SetSpeed(byte ID, params byte[] data)
        {
            return setBaseCommand(ID, (byte)SubCommands.Speed, data);
        }
        public byte[] SetStretch(byte ID, byte data)
        {
            return setBaseCommand(ID, (byte)SubCommands.Stretch, data);
        }
        /// <summary>
        /// The frame grows with the array; passing dCopyPtoW(58) gives a 60-byte frame.
        /// </summary>
        public byte[] SetEeprom(byte ID, byte[] data)
        {
            return setBaseCommand(ID, (byte)SubCommands.EEPROM, data);
        }

        public byte[] GetSpeed(byte ID)
        {
            return getBaseCommand(ID, (byte)SubCommands.Speed);
        }
        public byte[] GetStretch(byte ID)
        {
            return getBaseCommand(ID, (byte)SubCommands.Stretch);
        }
        public byte[] GetEeprom(byte ID)
        {
            return getBaseCommand(ID, (byte)SubCommands.EEPROM);
        }
        public byte[] GetId()
        {
            // Fixed four-byte frame; unlike the other builders here, it takes no ID argument.
            byte[] Command = { 0xFF, 0, 0, 0 };
            return Command;
        }
        public byte[] SetId(byte ID)
        {
            // The header is the ID base 0xE0 plus the new ID, followed by IdWrite and two bytes of
            // 1. For ID 4 the frame is [0xE4, 0x01, 1, 1].
            byte[] Command = { (byte)((byte)MainCommands.ID + ID), (byte)SubCommands.IdWrite, 1, 1 };
            return Command;
        }
        #endregion


        #region Data-conversion-methodes

        /// <summary>
        /// Shifts data1 left by sf, adds data2 and keeps only the low eight bits. byteJoint(0x05,
        /// 0x0A, 4) gives 0x5A, rebuilding a byte from the two halves the EEPROM properties store.
        /// Bits pushed past bit 7 are dropped, so byteJoint(0x12, 0, 4) gives 0x20.
        /// </summary>
        public byte byteJoint(byte data1, byte data2, byte sf)
        {
            int a = (data1 << sf) + data2;
            return (byte)(a & 0xff);
        }
        /// <summary>
        /// Joins four 4-bit values, most significant first, the reverse of how the pulse-limit
        /// setters split a value: 1, 13, 4, 12 gives 4096 + 3328 + 64 + 12 = 7500. Arguments are
        /// not masked, so one above 15 overlaps the next position.
        /// </summary>
        public int intJoint(byte data1, byte data2, byte data3, byte data4)
        {
            int a = (data1 << 12);
            a += (data2 << 8);
            a += (data3 << 4);
            a += data4;
            return a;
        }
        #endregion

        #region eeprom-data-editing-methods
        /// <summary>
        /// Appends number entries of 0xFF to whatever the list already holds. It does not clear the
        /// list, so calling it on a filled list makes the list longer.
        /// </summary>
        public void dataInitialize(int number)
        {
            for (int i = 0; i < number; i++)
            {
                eepromData.Add(0xFF);
            }
        }
        /// <summary>
        /// Fills the image with 58 entries of 0xFF, covering indexes 0..57, but only when the list
        /// is empty. A list that already has entries is left alone, even one shorter than 58, so
        /// repeated calls from constructors and setters never grow it.
        /// </summary>
        public void initialCheck()
        {
            if (eepromData.Count == 0)
            {
                dataInitialize(58);
            }
        }
        /// <summary>
        /// One entry per 4-bit half of a parameter, at indexes 0..57. The indexed properties,
        /// dCopyWtoP and dCopyPtoW all work on this same list, and XmlSerializer includes it
        /// because it is a public field without XmlIgnore.
        /// </summary>
        public List<byte> eepromData = new List<byte>();

        /// <summary>
        /// Header bases, each followed by 32 values for IDs 0..31. For example READ + 31 = 0xBF,
        /// which still lies below WRITE.
        /// </summary>
        public enum MainCommands : byte
        {
            ID = 0xE0,
            POSITION = 0x80,
            READ = 0xA0,
            WRITE = 0xC0
        }
        /// <summary>
        /// Several members share a number: IdRead and EEPROM are both 0x00, and IdWrite and Stretch
        /// are both 0x01. The header byte, not this value, tells which meaning applies.
        /// </summary>
        public enum SubCommands : byte
        {
            IdRead = 0x00,
            IdWrite = 0x01,
            EEPROM = 0x00,
            Stretch = 0x01,
            Speed = 0x02,
            General = 0x7F
        }
        #endregion


        #region data-editing
        /// <summary>
        /// After making sure the image exists, copies data[i - 1] into eepromData[i - offset] for i
        /// from offset through count inclusive. With offset 1 and count 58, data[0..57] lands in
        /// eepromData[0..57]. data needs at least count entries, and count - offset must stay below
        /// the list length or the List indexer throws.
        /// </summary>
        public void dCopyWtoP(byte[] data, int offset, int count)
        {
            initialCheck();
            for (int i = offset; i < count + 1; i++)
            {
                eepromData[i - offset] = data[i-1];
            }
        }
        /// <summary>
        /// Returns a new array holding the first number entries; number 0 gives an empty array. It
        /// does not call initialCheck, so an empty list, or a number above the list length, makes
        /// the List indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public byte[] dCopyPtoW(int number)
        {
            byte[] d = new byte[number];
            for (int i = 0; i < number; i++)
            {
                d[i] = eepromData[i];
            }
            return d;
        }
        #endregion
    
    }
    //このクラスはあらゆるICSデータを含むクラスです．開発用です．
    public class Ics2Command : IcsBaseCommand
    {
        /// <summary>
        /// Fills the image at construction time, because the property getters do not call
        /// initialCheck and must be able to index 0..57 straight away.
        /// </summary>
        public Ics2Command()
        {
            initialCheck();
        }

        #region property
        [System.Xml.Serialization.XmlIgnore]
        public byte ics2BackUpChar
        {
            // The getter reports 0x5A without reading the list. The setter ignores the assigned
            // value and writes 0x05 and 0x0A, the two halves of 0x5A, to indexes 0 and 1.
            get { return 0x5A; }
            set
            {
                initialCheck();

                this.eepromData[0] = 0x05;
                this.eepromData[1] = 0x0A;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public byte ics2StretchGain1
        {
            // The one-byte properties below share this pattern: the setter stores value >> 4 and
            // value % 16 in two adjacent entries, and the getter rebuilds (high << 4) + low. 60 is
            // stored as 3 and 12, and 3 * 16 + 12 gives 60 back. Entries still holding the 0xFF
            // fill sum to 0xFF0 + 0xFF, which the byte cast cuts to 0xEF.
            get { return (byte)((this.eepromData[2] << 4) + this.eepromData[3]); }
            set
            {
                initialCheck();

                this.eepromData[2] = (byte)(value >> 4);
                this.eepromData[3] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics2Speed1
        {
            get { return (byte)((this.eepromData[4] << 4) + this.eepromData[5]); }
            set
            {
                initialCheck();

                this.eepromData[4] = (byte)(value >> 4);
                this.eepromData[5] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics2Punch
        {
            get { return (byte)((this.eepromData[6] << 4) + this.eepromData[7]); }
            set
            {
                initialCheck();

                this.eepromData[6] = (byte)(value >> 4);
                this.eepromData[7] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics2DeadBand
        {
            get { return (byte)((this.eepromData[8] << 4) + this.eepromData[9]); }
            set
            {
                initialCheck();

                this.eepromData[8] = (byte)(value >> 4);
                this.eepromData[9] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics2Dumping
        {
            get { return (byte)((this.eepromData[10] << 4) + this.eepromData[11]); }
            set
            {
                initialCheck();

                this.eepromData[10] = (byte)(value >> 4);
                this.eepromData[11] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics2ProtectionTimer
        {
            get { return (byte)((this.eepromData[12] << 4) + this.eepromData[13]); }
            set
            {
                initialCheck();

                this.eepromData[12] = (byte)(value >> 4);
                this.eepromData[13] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics2Flag
        {
            get { return (byte)((this.eepromData[14] << 4) + this.eepromData[15]); }
            set
            {
                initialCheck();

                this.eepromData[14] = (byte)(value >> 4);
                this.eepromData[15] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public int ics2PulseLimitUpper
        {
            // Clamps to 3500..11500, then stores four 4-bit pieces at indexes 16..19, most
            // significant first. 11500 is 0x2CEC, stored as 2, 12, 14, 12, and 20000 is lowered to
            // 11500 first. The getter sums the shifted entries without masking, so the 0xFF fill
            // reads as 0xFF * 0x1111 = 1114095.
            get { return (this.eepromData[16] << 12) + (this.eepromData[17] << 8) + (this.eepromData[18] << 4) + this.eepromData[19]; }
            set
            {
                initialCheck();

                if (value < 3500) value = 3500;
                else if (value > 11500) value = 11500;
                this.eepromData[16] = (byte)((value >> 12) & 0x0f);
                this.eepromData[17] = (byte)((value >> 8) & 0x0f);
                this.eepromData[18] = (byte)((value >> 4) & 0x0f);
                this.eepromData[19] = (byte)(value & 0x0f);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public int ics2PulseLimitLower
        {
            // Uses the same four-entry layout at indexes 20..23, but the setter does no clamping.
            // The masks keep only the low 16 bits, so 70000 is stored as 4464 (70000 - 65536).
            get { return (this.eepromData[20] << 12) + (this.eepromData[21] << 8) + (this.eepromData[22] << 4) + this.eepromData[23]; }
            set
            {
                initialCheck();

                this.eepromData[20] = (byte)((value >> 12) & 15);
                this.eepromData[21] = (byte)((value >> 8) & 15);
                this.eepromData[22] = (byte)((value >> 4) & 15);
                this.eepromData[23] = (byte)(value & 15);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics2RelaxTimer
        {
            get { return (byte)((this.eepromData[24] << 4) + this.eepromData[25]); }
            set
            {
                initialCheck();

                this.eepromData[24] = (byte)(value >> 4);
                this.eepromData[25] = (byte)(value % 16);
            }
        }

        /// <summary>
        /// Indexes 26..33 are also read by ics3ComSpeed, ics3TemperatureLimit, ics3CurrentLimit and
        /// ics3Version, so on an Ics3Command setting a property under one name changes the value
        /// seen under the other.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public byte ics2StretchGain2
        {
            get { return (byte)((this.eepromData[26] << 4) + this.eepromData[27]); }
            set
            {
                initialCheck();

                this.eepromData[26] = (byte)(value >> 4);
                this.eepromData[27] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics2Speed2
        {
            get { return (byte)((this.eepromData[28] << 4) + this.eepromData[29]); }
            set
            {
                initialCheck();

                this.eepromData[28] = (byte)(value >> 4);
                this.eepromData[29] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics2StretchGain3
        {
            get { return (byte)((this.eepromData[30] << 4) + this.eepromData[31]); }
            set
            {
                initialCheck();

                this.eepromData[30] = (byte)(value >> 4);
                this.eepromData[31] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics2Speed3
        {
            get { return (byte)((this.eepromData[32] << 4) + this.eepromData[33]); }
            set
            {
                initialCheck();

                this.eepromData[32] = (byte)(value >> 4);
                this.eepromData[33] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics2SpeedSIO
        {
            get { return (byte)((this.eepromData[34] << 4) + this.eepromData[35]); }
            set
            {
                initialCheck();

                this.eepromData[34] = (byte)(value >> 4);
                this.eepromData[35] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics2StretchGainSIO
        {
            get { return (byte)((this.eepromData[36] << 4) + this.eepromData[37]); }
            set
            {
                initialCheck();

                this.eepromData[36] = (byte)(value >> 4);
                this.eepromData[37] = (byte)(value % 16);
            }
        }
        //38 - 53 = reserved

        [System.Xml.Serialization.XmlIgnore]
        public byte ics2OffSet
        {
            get { return (byte)((this.eepromData[54] << 4) + this.eepromData[55]); }
            set
            {
                initialCheck();

                this.eepromData[54] = (byte)(value >> 4);
                this.eepromData[55] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics2ID
        {
            // This value lives in the image only and skips the ID property's 0..31 rule, so 40 is
            // kept, stored as entries 2 and 8.
            get { return (byte)((this.eepromData[56] << 4) + this.eepromData[57]); }
            set
            {
                initialCheck();

                this.eepromData[56] = (byte)(value >> 4);
                this.eepromData[57] = (byte)(value % 16);
            }
        }
        #endregion

    }
    /// <summary>
    /// Has no access modifier, so the class is visible only inside its assembly. The empty
    /// constructor still runs Ics2Command's constructor, which fills the image.
    /// </summary>
    class KRS4013 : Ics2Command
    {
        public KRS4013() {}
    }

    class KRS4031 : Ics2Command
    {
        public KRS4031() { }
    }

    public class Ics3Command : Ics2Command
    {
        /// <summary>
        /// By the time this runs, the Ics2Command constructor has already filled the list, so
        /// initialCheck finds 58 entries and adds nothing.
        /// </summary>
        public Ics3Command()
        {
            initialCheck();
        }


        private byte current;
        public byte Current
        {
            get { return this.current; }
            set { this.current = value; }
        }
        /// <summary>
        /// Adds sub-command 0x03, one past SubCommands.Speed, for the current frames below.
        /// </summary>
        public enum Ics3SubCommands : byte
        {
            Current = 0x03,
        }
        /// <summary>
        /// 基本的なサーボモータセットコマンド
        /// </summary>
        /// <param name="ID">サーボモータのID</param>
        /// <param name="sc">サブコマンド　csまたは2</param>
        /// <param name="data">送るデータ</param>
        /// <returns>シリアルポートへのデータ</returns>
        public byte[] setCommand(byte ID, Ics3SubCommands sc, params byte[] data)
        {
            return setBaseCommand(ID, (byte)sc, data);
        }

        /// <summary>
        /// 一般的に使用するServoMotorへのデータ取得コマンド
        /// </summary>
        /// <param name="ID">ServoMotorのID</param>
        /// <param name="sc">Sub Command</param>
        /// <returns>データ受信用Command</returns>
        public byte[] getCommand(byte ID, Ics3SubCommands sc)
        {
            return getBaseCommand(ID, (byte)sc);
        }
        /// <summary>
        /// サーボモータの消費電流を設定する
        /// </summary>
        /// <param name="ID">サーボモータのID</param>
        /// <param name="data">データ</param>
        /// <returns></returns>
        public byte[] SetCurrent(byte ID, byte data)
        {
            // Reuses the base write frame, so SetCurrent(2, 10) produces [0xC2, 0x03, 10].
            return setCommand(ID, Ics3SubCommands.Current, data);
        }
        /// <summary>
        /// サーボモータの消費電流を取得する
        /// </summary>
        /// <param name="ID">サーボモータのID</param>
        /// <returns>取得用コマンド</returns>
        public byte[] GetCurrent(byte ID)
        {
            // Reuses the base read frame, so GetCurrent(2) produces [0xA2, 0x03].
            return getCommand(ID, Ics3SubCommands.Current);
        }

        #region property
        [System.Xml.Serialization.XmlIgnore]
        public byte ics3BackUpChar
        {
            // Works like ics2BackUpChar on the same indexes 0 and 1, so either setter leaves the
            // same two entries.
            get { return 0x5A; }
            set
            {
                initialCheck();

                this.eepromData[0] = 0x05;
                this.eepromData[1] = 0x0A;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics3StretchGain
        {
            get { return (byte)((this.eepromData[2] << 4) + this.eepromData[3]); }
            set
            {
                //0x02<value<0xFE
                initialCheck();

                // The value is clamped to 0x02..0xFE, then an odd value is lowered by one, so only
                // even values are stored. 0x7F becomes 0x7E (entries 7 and 14), 0xFF becomes 0xFE,
                // and 0 becomes 0x02.
                if (value < 0x02) value = 0x02;
                else if (value > 0xfe) value = 0xfe;
                if (value%2==1) value--;
                this.eepromData[2] = (byte)(value >> 4);
                this.eepromData[3] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics3Speed
        {
            get { return (byte)((this.eepromData[4] << 4) + this.eepromData[5]); }
            set
            {
                //0x01<value<0x7f
                initialCheck();

                // 0 is raised to 1 and anything above 0x7F is cut to 0x7F, so 200 is stored as
                // 0x7F, in entries 7 and 15.
                if (value < 0x01) value = 0x01;
                else if (value > 0x7f) value = 0x7f;
                this.eepromData[4] = (byte)(value >> 4);
                this.eepromData[5] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics3Punch
        {
            get { return (byte)((this.eepromData[6] << 4) + this.eepromData[7]); }
            set
            {
                //0x01<value<0x0a
                initialCheck();

                // The value is kept within 1..10, so 12 is stored as 10, in entries 0 and 10.
                if (value < 0x01) value = 0x01;
                else if (value > 0x0a) value = 0x0a;
                this.eepromData[6] = (byte)(value >> 4);
                this.eepromData[7] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics3DeadBand
        {
            get { return (byte)((this.eepromData[8] << 4) + this.eepromData[9]); }
            set
            {
                //0x01<value<0x05
                initialCheck();

                // The value is kept within 1..5, so 9 is stored as 5, in entries 0 and 5.
                if (value < 0x01) value = 0x01;
                else if (value > 0x05) value = 0x05;
                this.eepromData[8] = (byte)(value >> 4);
                this.eepromData[9] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics3Dumping
        {
            get { return (byte)((this.eepromData[10] << 4) + this.eepromData[11]); }
            set
            {
                //0x01<value<0xff
                initialCheck();

                // 0 is raised to 1; every other byte value is stored as given.
                if (value < 0x01) value = 0x01;
                else if (value > 0xff) value = 0xff;
                this.eepromData[10] = (byte)(value >> 4);
                this.eepromData[11] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics3SafeTimer
        {
            get { return (byte)((this.eepromData[12] << 4) + this.eepromData[13]); }
            set
            {
                //0x0a<value<0xff
                initialCheck();

                // Values below 10 are raised to 10, so 3 is stored as entries 0 and 10.
                if (value < 0x0a) value = 0x0a;
                else if (value > 0xff) value = 0xff;
                this.eepromData[12] = (byte)(value >> 4);
                this.eepromData[13] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics3Flag
        {
            // Joins the halves with | instead of +. The result is the same while the low entry is
            // 0..15, for example 0x0A and 0x05 give 0xA5. With the 0xFF fill, | gives 0xFF where +
            // would give 0xEF.
            get { return (byte)((this.eepromData[14] << 4) | this.eepromData[15]); }
            set
            {
                initialCheck();

                value &= 0xff;
                this.eepromData[14] = (byte)(value >> 4);
                this.eepromData[15] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public int ics3PulseLimitUpper
        {
            get
            {
                // Masks only the lowest entry, so entries above 15 in the upper three positions
                // still reach higher bits. The stored pieces 2, 12, 14, 12 give 11500.
                int a = (this.eepromData[16] << 12);
                a += (this.eepromData[17] << 8);
                a += (this.eepromData[18] << 4);
                a += (this.eepromData[19] & 0x0f);
                return a;
            }
            set
            {
                initialCheck();

                // Uses the same 3500..11500 limits and nibble layout as ics2PulseLimitUpper,
                // at indexes 16..19.
                if (value < 3500) value = 3500;
                else if (value > 11500) value = 11500;
                this.eepromData[16] = (byte)((value >> 12) & 0x0f);
                this.eepromData[17] = (byte)((value >> 8) & 0x0f);
                this.eepromData[18] = (byte)((value >> 4) & 0x0f);
                this.eepromData[19] = (byte)(value & 0x0f);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public int ics3PulseLimitLower
        {
            get
            {
                int a = (this.eepromData[20] << 12);
                a += (this.eepromData[21] << 8);
                a += (this.eepromData[22] << 4);
                a += (this.eepromData[23] & 0x0f);
                return a;
            }
            set
            {
                initialCheck();

                // Unlike ics2PulseLimitLower, this setter clamps to 3500..11500 before splitting.
                // Writing 0 under this name stores 3500 (0, 13, 10, 12), while the ics2 name would
                // store 0.
                if (value < 3500) value = 3500;
                else if (value > 11500) value = 11500;

                this.eepromData[20] = (byte)((value >> 12) & 0x0f);
                this.eepromData[21] = (byte)((value >> 8) & 0x0f);
                this.eepromData[22] = (byte)((value >> 4) & 0x0f);
                this.eepromData[23] = (byte)(value & 0x0f);
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public byte ics3ComSpeed
        {
            get { return (byte)((this.eepromData[26] << 4) + this.eepromData[27]); }
            set
            {
                initialCheck();
                // Only 0x00, 0x01 and 0x0A are kept. Any other value, such as 0x05, is replaced
                // with 0x00 before being split into entries 26 and 27.
                if (value != 0x00 && value != 0x01 && value != 0x0a) value = 0x00;
                this.eepromData[26] = (byte)(value >> 4);
                this.eepromData[27] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics3TemperatureLimit
        {
            get { return (byte)((this.eepromData[28] << 4) + this.eepromData[29]); }
            set
            {
                //0x01<value<0xff
                initialCheck();
                // 0 is raised to 1; every other byte value is stored unchanged at indexes 28 and
                // 29.
                if (value < 0x01) value = 0x01;
                else if (value > 0xff) value = 0xff;
                this.eepromData[28] = (byte)(value >> 4);
                this.eepromData[29] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics3CurrentLimit
        {
            get { return (byte)((this.eepromData[30] << 4) + this.eepromData[31]); }
            set
            {
                //0x01<value<0xff
                initialCheck();
                // Follows the same rule as ics3TemperatureLimit, at indexes 30 and 31.
                if (value < 0x01) value = 0x01;
                else if (value > 0xff) value = 0xff;
                this.eepromData[30] = (byte)(value >> 4);
                this.eepromData[31] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics3Version
        {
            // Has no range check, so whatever byte is assigned is split into entries 32 and 33.
            get { return (byte)((this.eepromData[32] << 4) + this.eepromData[33]); }
            set
            {
                initialCheck();

                this.eepromData[32] = (byte)(value >> 4);
                this.eepromData[33] = (byte)(value % 16);
            }
        }
        //34-53は予約
        
        [System.Xml.Serialization.XmlIgnore]
        public byte ics3OffSet
        {
            get { return (byte)((this.eepromData[54] << 4) + this.eepromData[55]); }
            set
            {
                initialCheck();
                //0xbe~0xfa
                if (value < 0xbe) value = 0xbe;
                else if (value > 0xfa) value = 0xfa;

                this.eepromData[54] = (byte)(value >> 4);
                this.eepromData[55] = (byte)(value % 16);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte ics3ID
        {
            // Has no range check and writes only to the image; it does not go through the ID
            // property, so values above 31 are kept here.
            get { return (byte)((this.eepromData[56] << 4) + this.eepromData[57]); }
            set
            {
                initialCheck();

                this.eepromData[56] = (byte)(value >> 4);
                this.eepromData[57] = (byte)(value % 16);
            }
        }
        #endregion
    }

    /// <summary>
    /// ICSサーボモータのパラメータをGUIから直接操作する場合などに使用するデータ入力領域を提供する Model クラスです．
    /// </summary>
    public class componentConfig
    {
        /// <summary>
        /// モータ名を取得・設定します
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 取得できる最大の値を取得・設定します
        /// 超える値が入力された場合これが設定されます
        /// </summary>
        public int Maximum { get; set; }
        /// <summary>
        /// 取得できる最小の値を取得・設定します
        /// 未満の値が入力された場合これが設定されます
        /// </summary>
        public int Minimum { get; set; }
        /// <summary>
        /// 初期状態の値を取得・設定します
        /// </summary>
        public int DefaultValue { get; set; }

        /// <summary>
        /// Value starts at 0, and this class never copies DefaultValue into it.
        /// </summary>
        private int currentValue;
        public int Value
        {
            get { return currentValue; }
            // Each assignment is compared with the bounds as they stand at that moment; changing
            // Maximum or Minimum later does not re-clamp a stored value. With Minimum 0 and
            // Maximum 100, assigning 150 stores 100 and assigning -5 stores 0.
            set
            {
                //最大値より大きいときはMaximumが代入される
                if (value > Maximum) value = Maximum;
                //最小値より小さい場合はMinimumが代入される
                else if (value < Minimum) value = Minimum;
                currentValue = value;
            }
        }
    }
    /// <summary>
    /// Public, unlike KRS4013 and KRS4031. The empty constructor runs both base constructors, which
    /// leaves a 58-entry image.
    /// </summary>
    public class KRS2552 : Ics3Command
    {
        public KRS2552(){}
    }
    /// <summary>
    /// The empty constructor relies on Ics2Command's constructor to fill the image.
    /// </summary>
    public class KRS4014 : Ics2Command
    {
        public KRS4014(){}
    }
}
