/*
 * Unit tests that pin ClassFrameProcess output: the CRC routine against the standard CRC-16/Modbus
 * check value, and PacketCmd frames byte for byte.
 */
using System.Text;
using Xunit;

namespace SensorBatchTest
{
    public class ClassFrameProcessTests
    {
        readonly ClassFrameProcess frames = new ClassFrameProcess();

        [Fact]
        public void ModbusCRC_Calc_GivesTheStandardCheckValue()
        {
            Assert.Equal(0x4B37, frames.ModbusCRC_Calc(Encoding.ASCII.GetBytes("123456789")));
        }

        [Fact]
        public void PacketCmd_ReadLeavesOutByteSizeAndLoad()
        {
            byte[] frame = frames.PacketCmd(1, ClassFrameProcess.RW.eRW_R, ClassFrameProcess.teSRegAddr.teSRA_r_MotorRunCurrent, 2, 4, new byte[] { 9, 9, 9, 9 });
            // Read frame: device 1, function 0x03, register 0x3302, count 2, two CRC bytes; the
            // size 4 and the 9s never appear.
            Assert.Equal(new byte[] { 0x01, 0x03, 0x33, 0x02, 0x00, 0x02, 0x6A, 0x8F }, frame);
        }

        [Fact]
        public void PacketCmd_WriteCarriesByteCountAndData()
        {
            byte[] frame = frames.PacketCmd(1, ClassFrameProcess.RW.eRW_W, ClassFrameProcess.teSRegAddr.teSRS_rw_Motor, 1, 2, new byte[] { 0x00, 0x01 });
            // Write frame adds byte count 2 and data 00 01 after function 0x10, register 0x0008
            // and count 1.
            Assert.Equal(new byte[] { 0x01, 0x10, 0x00, 0x08, 0x00, 0x01, 0x02, 0x00, 0x01, 0x66, 0xD8 }, frame);
        }
    }
}
