/*
 * Builds ICS 3.5 servo command packets and exposes servo settings held in the inherited eepromData
 * buffer as typed properties. setCommand and getCommand cast an ICS 3.5 sub-command to a byte and
 * forward it to the base class's setBaseCommand or getBaseCommand; the temperature and current
 * helpers only choose which sub-command to send. Each setting property packs its value into
 * consecutive eepromData elements of four bits each, high nibble first, clamping or masking on set
 * and sometimes on get. The constructor calls dataInitialize(0x40) before any property is used,
 * and basis is a separate table of value ranges.
 */
using System.Xml.Serialization;

namespace IcsBaseClass
{
	public class  Ics3_5Command : IcsBaseCommand  //サーボコマンド通信に必要なメソッド（追加項目で派生）
	{

        //ICS3.5での追加コマンドサブパケット
		public enum Ics3_5SubCommands : byte {
			Current       = 0x03,
			Temperature   = 0x04,
		}

        /// <summary>
        /// Backing store only: the packet builders below neither read nor write this value.
        /// </summary>
        public byte Current{
            get { return current; }
            set //電流値を更新
            {
                current = value;                
            }
        }


        public byte Temperature
        {
            get { return temperature; }
            set   //温度を更新
            {
                temperature = value;                
            }
        }
        /// <summary>
        /// Forwards the cast sub-command and the params bytes to setBaseCommand, so
        /// SetTemperature(1, 80) becomes setBaseCommand(1, 0x04, {80}).
        /// </summary>
        public byte[] setCommand(byte ID, Ics3_5Command.Ics3_5SubCommands sc, params byte[] data)
        {
            return setBaseCommand(ID, (byte)sc, data);
        }

        /// <summary>
        /// Read counterpart: sends only the ID and the cast sub-command, with no data bytes.
        /// </summary>
        public byte[] getCommand(byte ID, Ics3_5Command.Ics3_5SubCommands sc)
        {
            return getBaseCommand(ID, (byte)sc);
        }

        public byte[] SetTemperature(byte ID,byte data)
        {
            return setCommand(ID, Ics3_5SubCommands.Temperature, data);
        }
        public byte[] GetTemperature(byte ID)
        {
            return getCommand(ID, Ics3_5SubCommands.Temperature);
        }

        public byte[] SetCurrent(byte ID, byte data)
        {
            return setCommand(ID, Ics3_5SubCommands.Current, data);
        }
        public byte[] GetCurrent(byte ID)
        {
            return getCommand(ID, Ics3_5SubCommands.Current);
        }
		/// <summary>
		/// The getter returns 0x5A whatever the buffer holds; the setter ignores the assigned value
		/// and writes 5 and 10 into the first two nibble slots.
		/// </summary>
		[XmlIgnore]
		public byte ics3_5backUpChar
		{
			get { return 0x5A; }
			set {
				eepromData[0] = 5;
				eepromData[1] = 10;
			}
		}

		/// <summary>
		/// Stored doubled across indices 2 and 3: setting 100 stores 200 as 0x0C and 0x08, and
		/// reading gives (12*16+8)/2 = 100. Clamping to 1..127 keeps the doubled value within a
		/// byte (at most 254).
		/// </summary>
		[XmlIgnore]
		public byte ics3_5stretchGain {

			get{
				byte data =  (byte)((eepromData[2] * 16 + eepromData[3]) / 2);
				if (data<1) {
					data =1;
				} else if (data>127) {
					data = 127;
				}
				return data;
			}

			set{
				if (value<1) {
					value = 1;
				} else if (value >127) {
					value = 127;
				}
				value = (byte)(value*2);
				eepromData[2] = (byte)((value >> 4) &0x0f);
				eepromData[3] = (byte)(value & 0x0f);

			}

		}

		/// <summary>
		/// The setter clamps to 1..127, but the getter caps only the top, so a stored 0 reads back
		/// as 0.
		/// </summary>
		[XmlIgnore]
		public byte ics3_5speed {

			get{
				byte data = (byte)(eepromData[4] * 16 + eepromData[5]);
				if (data>127) {

					data = 127;

				}
				return data;
			}

			set{
				if (value>127) {

					value = 127;

				} else if(value <1){

					value =1;

				}
				eepromData[4] = (byte)((value >>4) &0x0f);
				eepromData[5] = (byte)(value & 0x0f);
			}
		}

		/// <summary>
		/// Limited to 0..10 on both get and set.
		/// </summary>
		[XmlIgnore]
		public byte ics3_5punch {

			get{
				byte data = (byte)((eepromData[6] * 16) + eepromData[7]);
				if(data >10){
					data = 10;
				}
				return data;
			}
			set{
				if (value>10) {
					value = 10;
				}
				eepromData[6] = (byte)((value >>4)&0x0f);
				eepromData[7] = (byte)(value & 0x0f);
			}
		}

		/// <summary>
		/// The setter caps at 10; the getter returns the stored nibbles unclamped.
		/// </summary>
		[XmlIgnore]
		public byte ics3_5deadBand {

			get{
				return (byte)(eepromData[8] * 16 + eepromData[9]);
			}
			set{
				if (value >10) {
					value = 10;
				}
				eepromData[8] = (byte)((value >>4) & 0x0f);
				eepromData[9] = (byte)(value & 0x0f);
			}
		}

		/// <summary>
		/// Only a lower bound of 1 is applied, and only on set.
		/// </summary>
		[XmlIgnore]
		public byte ics3_5dumping {

			get{
				return (byte)(eepromData[10] * 16 + eepromData[11]);
			}
			set{
				if (value <1) {
					value = 1;
				}
				eepromData[10] = (byte)((value >>4)&0x0f);
				eepromData[11] = (byte)(value &0x0f);
			}

		}

		/// <summary>
		/// Raises values below 10 to 10; a byte cannot exceed 255.
		/// </summary>
		[XmlIgnore]
		public byte ics3_5safeTimer {
			get {
				return (byte)(eepromData[12] * 16 + eepromData[13]);
			}
			set {
				if (value <10) {
					value = 10;
				}else if(value >255){
					value =255;
				}
				eepromData[12] =  (byte)((value >>4) &0x0f);
				eepromData[13] = (byte)(value &0x0f);
			}
		}

		/// <summary>
		/// Masking with 0x9f clears bits 5 and 6 before storing, so assigning 0xFF stores 9 and
		/// 0xF.
		/// </summary>
		[XmlIgnore]
		public byte ics3_5flag {
			get {
				return (byte)((eepromData[14] * 16) + eepromData[15]);
			}
			set {
				value &=  0x9f;
				eepromData[14] = (byte)((value >>4) &0x0f); 
				eepromData[15] = (byte)(value & 0x0f);
			}

		}

		/// <summary>
		/// A 16-bit value spread over four nibbles at indices 16..19; 11500 is 0x2CEC and is stored
		/// as 2, C, E, C. The setter accepts 3500..11500, but the getter reports at least 8000.
		/// </summary>
		[XmlIgnore]
		public int ics3_5pulseLimitH {
			get{
				int data = eepromData[16] << 12;
				data +=eepromData[17] <<8;
				data +=eepromData[18] <<4;
				data +=eepromData[19] &0x0f;
				if (data<8000) {
					data = 8000;
				} else if (data>11500) {
					data = 11500;
				}
				return data;
			}

			set{
				if (value < 3500) {
					value = 3500;
				} else if(value >11500){
					value = 11500;
				}
				eepromData[16] = (byte)((value >>12)&0x0f);
				eepromData[17] = (byte)((value >>8)&0x0f);
				eepromData[18] = (byte)((value >>4)&0x0f);
				eepromData[19] = (byte)(value &0x0f);
			}

		}

		/// <summary>
		/// Same four-nibble encoding at indices 20..23; 3500 is 0x0DAC. The setter allows up to
		/// 11500, while the getter reports within 3500..7000.
		/// </summary>
		[XmlIgnore]
		public int ics3_5pulseLimitL {
			get{
				int data = eepromData[20] << 12;
				data +=eepromData[21] <<8;
				data +=eepromData[22] <<4;
				data +=eepromData[23] &0x0f;
				if (data<3500) {
					data = 3500;
				} else if (data>7000) {
					data = 7000;
				}
				return data;

			}

			set{
				if (value < 3500) {
					value = 3500;
				} else if(value >11500){
					value = 11500;
				}
				eepromData[20] = (byte)((value >>12)&0x0f);
				eepromData[21] = (byte)((value >>8)&0x0f);
				eepromData[22] = (byte)((value >>4)&0x0f);
				eepromData[23] = (byte)(value &0x0f);
			}
		}

		/// <summary>
		/// The getter returns 0; the setter writes zeros to indices 24 and 25 whatever value is
		/// assigned.
		/// </summary>
		[XmlIgnore]
		public byte ics3_5fixFlag {
			get { return 0; }
			set {
				eepromData[24]=0;
				eepromData[25]=0;
			}
		}

		/// <summary>
		/// Only 0, 1 and 10 are stored; any other value is ignored, and the previous nibbles stay
		/// in place.
		/// </summary>
		[XmlIgnore]
		public byte ics3_5comSpeed {
			get{				
				return (byte)((eepromData[26] * 16)+ eepromData[27]);
			}
			set{
				if ((value ==0)||(value ==1)||(value==10)) {
					eepromData[26] = (byte)((value>>4)&0x0f);
					eepromData[27] = (byte)(value & 0x0f);
				}
			}
		}

		/// <summary>
		/// Clamping to 1..127 keeps value &gt;&gt; 4 at 7 or less, so the high nibble fits without
		/// a mask.
		/// </summary>
		[XmlIgnore]
		public byte ics3_5temperatureLimit {
			get{
				return (byte)(eepromData[28]*16 + eepromData[29]);
			}
			set{
				if (value>127) {
					value = 127;
				} else if(value<1){
					value = 1;
				}
				eepromData[28] = (byte)(value >> 4);
				eepromData[29] = (byte)(value & 0x0f);


			}
		}

		/// <summary>
		/// Clamped to 1..63 on set; the getter returns the raw nibbles.
		/// </summary>
		[XmlIgnore]
		public byte ics3_5currentLimit {
			get{
				return (byte)(eepromData[30] *16 + eepromData[31]);
			}
			set{
				if (value>63) {
					value = 63;
				} else if(value<1){
					value = 1;
				}
				eepromData[30] = (byte)(value >>4);
				eepromData[31] = (byte)(value & 0x0f);
			}
		}
		/// <summary>
		/// Stored without any range check.
		/// </summary>
		[XmlIgnore]
		public byte ics3_5versionInfo {
			get{
				return (byte)( (eepromData[32]*16) + eepromData[33]);
			}
			set{
				eepromData[32] = (byte)(value >>4);
				eepromData[33] = (byte)(value &0x0f);

			}
		}

		/// <summary>
		/// Unclamped four-nibble value, so reads range from 0 to 65535; on set, bits above the
		/// lowest 16 are dropped.
		/// </summary>
		[XmlIgnore]
		public int ics3_5calibrationP1{
			get{
				int data = (eepromData[34] << 12);
				data += (eepromData[35] << 8);
				data += (eepromData[36] << 4);
				data += (eepromData[37] & 0x0f);
				return data;
			}
			set{
				eepromData[34] = (byte)((value >>12)&0x0f);
				eepromData[35] = (byte)((value >>8)&0x0f);
				eepromData[36] = (byte)((value >>4)&0x0f);
				eepromData[37] = (byte)((value) &0x0f);
			}
		}

		[XmlIgnore]
		public int ics3_5calibrationP2{
			get{
				int data = (eepromData[38] << 12);
				data += (eepromData[39] << 8);
				data += (eepromData[40] << 4);
				data += (eepromData[41] & 0x0f);
				return data;
			}
			set{
				eepromData[38] = (byte)((value >>12)&0x0f);
				eepromData[39] = (byte)((value >>8)&0x0f);
				eepromData[40] = (byte)((value >>4)&0x0f);
				eepromData[41] = (byte)((value) &0x0f);
			}

		}

		[XmlIgnore]
		public int ics3_5calibrationN1{
			get{
				int data = (eepromData[42] << 12);
				data += (eepromData[43] << 8);
				data += (eepromData[44] << 4);
				data += (eepromData[45] & 0x0f);
				return data;
			}
			set{
				eepromData[42] = (byte)((value >>12)&0x0f);
				eepromData[43] = (byte)((value >>8)&0x0f);
				eepromData[44] = (byte)((value >>4)&0x0f);
				eepromData[45] = (byte)((value) &0x0f);
			}
		}

		[XmlIgnore]
		public int ics3_5calibrationN2{
			get{
				int data = (eepromData[46] << 12);
				data += (eepromData[47] << 8);
				data += (eepromData[48] << 4);
				data += (eepromData[49] & 0x0f);
				return data;
			}
			set{
				eepromData[46] = (byte)((value >>12)&0x0f);
				eepromData[47] = (byte)((value >>8)&0x0f);
				eepromData[48] = (byte)((value >>4)&0x0f);
				eepromData[49] = (byte)((value) &0x0f);
			}
		}
		/// <summary>
		/// Capped at 5 on both get and set, with no lower bound.
		/// </summary>
		[XmlIgnore]
		public byte ics3_5response {
			get{
				byte data = (byte)((eepromData[50] *16) + eepromData[51]);
				if (data>5) {
					data = 5;
				}
				return data;
			}
			set{
				if (value>5) {
					value = 5;
				}
				eepromData[50] = (byte)((value >>4) &0x0f);
				eepromData[51] = (byte)(value & 0x0f);
			}

		}
		/// <summary>
		/// Full byte stored as two nibbles without a range check.
		/// </summary>
		[XmlIgnore]
		public byte ics3_5userOffset{
			get{
				return (byte)((eepromData[52]*16) + eepromData[53]);
			}
			set{
				eepromData[52] = (byte)((value >> 4)&0x0f);
				eepromData[53] = (byte)((value ) &0x0f);
			}
		}

		/// <summary>
		/// Raises values below 100 to 100; the getter does not clamp.
		/// </summary>
		[XmlIgnore]
		public byte ics3_5insideOffset{
			get { return (byte)(eepromData[54] * 16 + eepromData[55]); }
			set {
				if (value<100) {
					value = 100;
				}
				eepromData[54] = (byte)((value>>4) &0x0f);
				eepromData[55] = (byte)(value &0x0f);
			}
		}
		/// <summary>
		/// Stores any byte as two nibbles at indices 56 and 57.
		/// </summary>
		[XmlIgnore]
		public byte ics3_5ID{
			get { return (byte)(eepromData[56] * 16 + eepromData[57]); }
			set {
				eepromData[56] = (byte)((value >>4) &0x0f);
				eepromData[57] = (byte)(value &0x0f);
			}
		}

		/// <summary>
		/// Doubled like ics3_5stretchGain, at indices 58 and 59; the getter enforces only the lower
		/// bound of 1.
		/// </summary>
		[XmlIgnore]
		public byte ics3_5changeStretch1{
			get{
				byte data= (byte)(((eepromData[58] *16) + eepromData[59])/2);
				if (data<1) {
					data = 1;
				}
				return data;
			}
			set{
				if(value <1){
					value=1;
				} else if(value >127){
					value =127;
				}
				// The compound assignment casts back to byte; the clamp above keeps the result at
				// 254 or less.
				value *= 2;
				eepromData[58] = (byte)(value >>4);
				eepromData[59] = (byte)(value & 0x0f);
			}
		}
		/// <summary>
		/// Same doubled encoding as ics3_5changeStretch1, at indices 60 and 61.
		/// </summary>
		[XmlIgnore]
		public byte ics3_5changeStretch2{
			get{
				byte data= (byte)(((eepromData[60] *16) + eepromData[61])/2);
				if (data<1) {
					data = 1;
				}
				return data;
			}
			set{
				if(value <1){
					value=1;
				} else if(value >127){
					value =127;
				}
				value *=2;
				eepromData[60] = (byte)(value >>4);
				eepromData[61] = (byte)(value & 0x0f);
			}
		}
		/// <summary>
		/// Same doubled encoding, at indices 62 and 63, the highest eepromData index used here.
		/// </summary>
		[XmlIgnore]
		public byte ics3_5changeStretch3{
			get{
				byte data= (byte)(((eepromData[62] *16) + eepromData[63])/2);
				if (data<1) {
					data = 1;
				}
				return data;
			}
			set{
				if(value <1){
					value=1;
				} else if(value >127){
					value =127;
				}
				value *=2;
				eepromData[62] = (byte)(value >>4);
				eepromData[63] = (byte)(value & 0x0f);
			}

		}



		/// <summary>
		/// Eighteen rows of three values. In every row the first column is the largest and the
		/// second the smallest, with the third between them. Rows 12 and 13 match the getter clamps
		/// of ics3_5pulseLimitH and ics3_5pulseLimitL. Nothing in this class reads the table.
		/// </summary>
		[XmlIgnore]
		public decimal[,] basis = new decimal[18,3]
			{
				{ 11500, 3500, 7500 },
				{ 127, 1, 30 },
				{ 127, 1, 127 },
				{ 127, 1, 30 },
				{ 127, 1, 60 },
				{ 127, 1, 30 },
				{ 127, 1, 127 },
				{ 127, 1, 127 },

				{ 10, 0, 1 },
				{ 10, 0, 2 },

				{ 255, 1, 40 },
				{ 255, 10, 250 },
				{ 11500, 8000, 11500 },
				{ 7000, 3500, 3500 },
				{ 127, 1, 80 },
				{ 63, 1, 63 },
				{ 127, -127, 0 },
				{ 5, 1, 3 }
			};

		// コンストラクタでdataを初期化
		public Ics3_5Command()
		{
			// 0x40 is 64, one more than the highest eepromData index (63) that the properties
			// above touch.
			dataInitialize(0x40);
            

		}

		/// <summary>
		/// Written only through the Current property.
		/// </summary>
		private byte current;    //電流値（ICS3.5）
		private byte temperature;  //温度値（ICS3.5）



	}
}
