using System;

namespace SensorBatchTest
{
    class Program
    {
        static void Main()
        {
            ClassFrameProcess frames = new ClassFrameProcess();
            // Read two registers of the motor run current from device 1.
            byte[] read = frames.PacketCmd(1, ClassFrameProcess.RW.eRW_R, ClassFrameProcess.teSRegAddr.teSRA_r_MotorRunCurrent, 2, 0, null);
            // Write 0x0001 to the motor register of device 1.
            byte[] write = frames.PacketCmd(1, ClassFrameProcess.RW.eRW_W, ClassFrameProcess.teSRegAddr.teSRS_rw_Motor, 1, 2, new byte[] { 0x00, 0x01 });
            Console.WriteLine("read:  " + BitConverter.ToString(read));
            Console.WriteLine("write: " + BitConverter.ToString(write));
        }
    }
}
