/*
 * Builds Modbus RTU request frames. PacketCmd writes the device address, the function code taken
 * from RW, the register address and the register count, plus the byte count and payload for
 * writes. It then runs the bytes so far through ModbusCRC_Calc and appends the two CRC bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace SensorBatchTest
{
    //这个文件中函数更新
    //packetcmd函数，只用于打包发送命令，通过一个结构体表明需要操作的寄存器；


    class ClassFrameProcess
    {

        //保存发送帧的结构体
        enum FrameStruct
        {
            //发送帧///////////
            eFS_Add = 0,
            eFS_Function,
            eFS_Data0,

 
            eFS_CRCL,
            eFS_CRCH
           
        }
        public enum RW
        {
            //r w enum比较特殊，他还包含了modbus 通讯协议帧中对应的function
            eRW_R = 3,
            /// <summary>
            /// These values are the Modbus function codes themselves, 3 for reading holding
            /// registers and 0x10 for writing multiple registers, so PacketCmd casts them straight
            /// into the frame.
            /// </summary>
            eRW_W = 0x10,

        }
    


        /// <summary>
        /// 0xA001 is the bit-reversed form of the Modbus polynomial 0x8005, which suits the
        /// right-shifting loop below.
        /// </summary>
        const ushort polynom16 = 0xA001;

        public ushort ModbusCRC_Calc(byte[] ptr)
        {
            byte i;
            int len = ptr.Length;
            int index = 0;
            // Modbus CRC-16 starts from 0xFFFF.
            UInt16 crc = 0xFFFF;

            if (len == 0)
            {
                len = 1;
            }

            while (len-- > 0)
            {
                crc ^= ptr[index];

                // Each input byte is XORed into the low byte, then eight shifts follow, XORing in
                // the polynomial whenever the bit shifted out was 1.
                for (i = 0; i < 8; i++)
                {
                    if ((crc & 0x01) != 0)
                    {
                        crc >>= 1;
                        crc ^= polynom16;
                    }

                    else
                    {
                        crc >>= 1;
                    }

                }
                index++;
            }

            return crc;
        }

        //给定对应参数使用modbus打包一个发送命令；

        // 参数解释：
        // ByteSize    代表Load的字节数
        // Load        代表写入寄存器的数据

        public enum teSRegAddr
        {
            teSRS_rw_ModbusData = 0x00,
            teSRS_rw_FastMeasure = 0x02,
            teSRS_rw_Motor = 0x08,
            teSRS_rw_Addr = 0x0A,
            teSRS_rw_DOCali = 0x0E,
            teSRS_rw_PHCali = 0x28,
            teSRS_rw_PHCorr = 0x32,
            teSRA_Max = 51,


            teSRA_r_MotorRunCurrent = 0x3302,
            

        }


        public byte[] PacketCmd(byte DevAddr, RW rw, teSRegAddr addr, UInt16 u16RegNum, byte ByteSize, byte[] Load)
        {
            List<byte> BufSend = new List<byte>();
            BufSend.Add(DevAddr);
            BufSend.Add((byte)rw);
            // The register address is sent high byte first, so 0x3302 becomes 0x33 then 0x02.
            BufSend.Add((byte)((UInt16)addr >> 8));
            BufSend.Add((byte)addr);
            BufSend.Add((byte)(u16RegNum >> 8));
            BufSend.Add((byte)u16RegNum);
            // Read requests stop after the register count; only writes carry the byte count and
            // the data bytes.
            if (rw == RW.eRW_W)     { 
                BufSend.Add(ByteSize);
               foreach(var v in Load) BufSend.Add(v);
            }
           
            UInt16 crc = ModbusCRC_Calc(BufSend.ToArray());
            // The CRC is appended low byte first, unlike the big-endian fields before it.
            BufSend.Add((byte)crc);
            BufSend.Add((byte)(crc >> 8));

           

            return BufSend.ToArray();
        }

    }

}
