/*
 * Pins down, through xUnit facts, the byte frames the three servo models build and how their
 * settings read and write the nibble image held in eepromData. Frames are compared byte for byte,
 * so any change to a command layout or a clamp shows up here. No fact shares a servo object with
 * another.
 */
using IcsBaseClass;
using Xunit;

public class JobTests
{
    [Fact]
    public void PositionFrames()
    {
        KRS2552 servo = new KRS2552();
        // Worked example: 7500 is 0x1D4C, which splits into a high 7-bit part of 58 (0x3A) and a
        // low part of 0x4C. The first byte is 0x80 ORed with ID 5.
        Assert.Equal(new byte[] { 0x85, 0x3A, 0x4C }, servo.SetPosition(5, 7500));
        Assert.Equal(new byte[] { 0x87, 0x00, 0x00 }, servo.GetPositionCommand(7));
    }

    [Fact]
    public void ParameterWriteFrames()
    {
        KRS2552 servo = new KRS2552();
        // A write starts with 0xC0 plus the ID, then a sub-command (0 EEPROM, 1 stretch, 2 speed)
        // and the value. The reads in the next fact use 0xA0 plus the ID with the same
        // sub-commands.
        Assert.Equal(new byte[] { 0xC2, 0x01, 0x3C }, servo.SetStretch(2, 60));
        Assert.Equal(new byte[] { 0xC3, 0x02, 0x28 }, servo.SetSpeed(3, 40));
        Assert.Equal(new byte[] { 0xC1, 0x00, 0x05, 0x0A, 0x03 }, servo.SetEeprom(1, new byte[] { 5, 10, 3 }));
        Assert.Equal(new byte[] { 0xC4, 0x7F }, servo.setBaseCommand(4, 0x7F));
    }

    [Fact]
    public void ParameterReadFrames()
    {
        KRS2552 servo = new KRS2552();
        Assert.Equal(new byte[] { 0xA3, 0x02 }, servo.GetSpeed(3));
        Assert.Equal(new byte[] { 0xA2, 0x01 }, servo.GetStretch(2));
        Assert.Equal(new byte[] { 0xA9, 0x00 }, servo.GetEeprom(9));
        Assert.Equal(new byte[] { 0xA4, 0x7F }, servo.getBaseCommand(4, 0x7F));
    }

    [Fact]
    public void IdFrames()
    {
        KRS2552 servo = new KRS2552();
        // The ID frames carry the value in the first byte: 0xE0 plus 12 gives 0xEC. GetId sends
        // 0xFF padded with zeros.
        Assert.Equal(new byte[] { 0xFF, 0x00, 0x00, 0x00 }, servo.GetId());
        Assert.Equal(new byte[] { 0xEC, 0x01, 0x01, 0x01 }, servo.SetId(12));
    }

    [Fact]
    public void ServoIdAboveThirtyOneFallsBackToZero()
    {
        KRS2552 servo = new KRS2552();
        servo.ID = 31;
        Assert.Equal(31, servo.ID);
        // 31 is the largest ID kept. Anything above it reads back as 0, not clamped to 31.
        servo.ID = 32;
        Assert.Equal(0, servo.ID);
    }

    [Fact]
    public void Ics3CurrentFrames()
    {
        KRS2552 servo = new KRS2552();
        Assert.Equal(new byte[] { 0xC6, 0x03, 0x14 }, servo.SetCurrent(6, 20));
        Assert.Equal(new byte[] { 0xA6, 0x03 }, servo.GetCurrent(6));
    }

    [Fact]
    public void Ics3_5CurrentAndTemperatureFrames()
    {
        KRS6003 servo = new KRS6003();
        Assert.Equal(new byte[] { 0xC2, 0x04, 0x50 }, servo.SetTemperature(2, 80));
        Assert.Equal(new byte[] { 0xA2, 0x04 }, servo.GetTemperature(2));
        Assert.Equal(new byte[] { 0xC6, 0x03, 0x14 }, servo.SetCurrent(6, 20));
        Assert.Equal(new byte[] { 0xA6, 0x03 }, servo.GetCurrent(6));
    }

    [Fact]
    public void Ics2Settings()
    {
        KRS4014 servo = new KRS4014();
        Assert.Equal(58, servo.eepromData.Count);
        servo.ics2StretchGain1 = 200;
        // Settings are stored one nibble per eepromData entry, high nibble first. 200 is 0xC8, so
        // entries 2 and 3 hold 12 and 8.
        Assert.Equal(new byte[] { 12, 8 }, servo.eepromData.GetRange(2, 2).ToArray());
        Assert.Equal(200, servo.ics2StretchGain1);
        servo.ics2PulseLimitUpper = 20000;
        // The write clamps: the stored nibbles 2, 12, 14, 12 are 0x2CEC, which is 11500, and that
        // is what reads back.
        Assert.Equal(new byte[] { 2, 12, 14, 12 }, servo.eepromData.GetRange(16, 4).ToArray());
        Assert.Equal(11500, servo.ics2PulseLimitUpper);
    }

    [Fact]
    public void Ics3SettingsKeepTheirRanges()
    {
        KRS2552 servo = new KRS2552();
        // The ICS3 stretch gain keeps even values from 2 to 254, so 61 drops to 60 and 0 rises to
        // 2.
        servo.ics3StretchGain = 255;
        Assert.Equal(254, servo.ics3StretchGain);
        servo.ics3StretchGain = 61;
        Assert.Equal(60, servo.ics3StretchGain);
        servo.ics3StretchGain = 0;
        Assert.Equal(2, servo.ics3StretchGain);
        servo.ics3ComSpeed = 10;
        Assert.Equal(10, servo.ics3ComSpeed);
        servo.ics3ComSpeed = 7;
        Assert.Equal(0, servo.ics3ComSpeed);
        servo.ics3OffSet = 0x10;
        Assert.Equal(0xBE, servo.ics3OffSet);
        servo.ics3OffSet = 0xFF;
        Assert.Equal(0xFA, servo.ics3OffSet);
    }

    [Fact]
    public void Ics3_5SettingsKeepTheirRanges()
    {
        KRS6003 servo = new KRS6003();
        Assert.Equal(64, servo.eepromData.Count);
        servo.ics3_5stretchGain = 127;
        Assert.Equal(new byte[] { 15, 14 }, servo.eepromData.GetRange(2, 2).ToArray());
        Assert.Equal(127, servo.ics3_5stretchGain);
        servo.ics3_5pulseLimitH = 5000;
        // 5000 is stored as written (see the next fact), yet it reads back as 8000, so the read
        // path applies a bound of its own.
        Assert.Equal(8000, servo.ics3_5pulseLimitH);
        servo.ics3_5comSpeed = 10;
        servo.ics3_5comSpeed = 7;
        Assert.Equal(10, servo.ics3_5comSpeed);
        Assert.Equal(18, servo.basis.GetLength(0));
        Assert.Equal(8000m, servo.basis[12, 1]);
    }

    [Fact]
    public void Ics3_5WriteClampsDifferFromReadClamps()
    {
        KRS6003 servo = new KRS6003();
        servo.ics3_5pulseLimitH = 5000;
        // 0x1388 is 5000, stored unclamped.
        Assert.Equal(new byte[] { 1, 3, 8, 8 }, servo.eepromData.GetRange(16, 4).ToArray());
        servo.ics3_5pulseLimitL = 20000;
        Assert.Equal(new byte[] { 2, 12, 14, 12 }, servo.eepromData.GetRange(20, 4).ToArray());
        // The low limit is stored as 11500 but reads back as 7000.
        Assert.Equal(7000, servo.ics3_5pulseLimitL);
        servo.eepromData[4] = 0;
        servo.eepromData[5] = 0;
        Assert.Equal(0, servo.ics3_5speed);
        servo.ics3_5speed = 0;
        // Writing 0 stores a speed of 1, while a raw zero already in the image reads back as 0.
        Assert.Equal(1, servo.ics3_5speed);
        servo.ics3_5flag = 0xFF;
        // The flag write turns 0xFF into 0x9F.
        Assert.Equal(0x9F, servo.ics3_5flag);
    }

    [Fact]
    public void Ics3_5GainsAreStoredDoubled()
    {
        KRS6003 servo = new KRS6003();
        servo.ics3_5changeStretch1 = 100;
        // Gains are stored doubled: 100 becomes 200, which is nibbles 12 and 8.
        Assert.Equal(new byte[] { 12, 8 }, servo.eepromData.GetRange(58, 2).ToArray());
        Assert.Equal(100, servo.ics3_5changeStretch1);
        servo.eepromData[2] = 0;
        servo.eepromData[3] = 1;
        // A raw stretch value of 1 reads back as 1, not halved to 0.
        Assert.Equal(1, servo.ics3_5stretchGain);
    }

    [Fact]
    public void EepromImageInAndOut()
    {
        KRS2552 servo = new KRS2552();
        byte[] reply = new byte[2 + 58];
        reply[0] = 0x21;
        for (int i = 2; i < reply.Length; i++)
            reply[i] = (byte)(i % 16);
        // Reply bytes from index 2 onward land one per entry in eepromData, skipping the 2-byte
        // header. Entry 0 is reply[2] and entry 57 is reply[59].
        servo.dCopyWtoP(reply, 3, 60);
        Assert.Equal(reply[2], servo.eepromData[0]);
        Assert.Equal(reply[59], servo.eepromData[57]);
        servo.ics3Speed = 100;
        byte[] image = servo.dCopyPtoW(58);
        // Speed 100 is 0x64, held at image entries 4 and 5. Patching the matching reply bytes lets
        // the whole frame tail be compared with the reply.
        reply[6] = 6;
        reply[7] = 4;
        byte[] frame = servo.SetEeprom(1, image);
        Assert.Equal(60, frame.Length);
        Assert.Equal(new byte[] { 0xC1, 0x00 }, new byte[] { frame[0], frame[1] });
        Assert.Equal(reply[2..], frame[2..]);
    }

    [Fact]
    public void DataConversion()
    {
        KRS2552 servo = new KRS2552();
        // Expected value: 5 shifted left by 4 is 80, plus 10 gives 90.
        Assert.Equal(90, servo.byteJoint(5, 10, 4));
        // Four nibbles, high first: 1·4096 + 13·256 + 4·16 + 12 = 7500.
        Assert.Equal(7500, servo.intJoint(1, 13, 4, 12));
    }

    [Fact]
    public void ComponentConfigKeepsValueInRange()
    {
        componentConfig config = new componentConfig { Maximum = 127, Minimum = 1 };
        // Value is clamped into Minimum..Maximum, so 200 becomes 127 and −5 becomes 1.
        config.Value = 200;
        Assert.Equal(127, config.Value);
        config.Value = -5;
        Assert.Equal(1, config.Value);
        config.Value = 64;
        Assert.Equal(64, config.Value);
    }

    [Fact]
    public void ServoModelsCarryTheirCommandClasses()
    {
        // Each model must derive from the command class of its own protocol generation.
        Assert.IsAssignableFrom<Ics3Command>(new KRS2552());
        Assert.IsAssignableFrom<Ics2Command>(new KRS4014());
        Assert.IsAssignableFrom<Ics3_5Command>(new KRS6003());
    }
}
