// Stand-in: the hardware key (a USB dongle read through its vendor's driver) does not exist
// on these machines and its driver cannot be had. This class only reports that no key is
// present: Open always fails (ErrorCode non-zero), Read reads nothing and DeviceID is 0.
using System;

namespace Fennerel.Safety {
    /// <summary>
    /// 加密狗（硬件密钥）。替代品：始终报告未找到加密狗。
    /// </summary>
    public class Dongle {
        private int _ErrorCode = -1;

        /// <summary>
        /// 打开加密狗。没有加密狗，所以 ErrorCode 始终不为 0。
        /// </summary>
        public void Open( int index, int uid ) {
            _ErrorCode = -1;
        }

        /// <summary>
        /// 读取加密狗存储区。没有加密狗，所以不读取任何数据。
        /// </summary>
        public void Read( int offset, byte[] buffer ) {
            _ErrorCode = -1;
        }

        /// <summary>
        /// 获取上一次操作的错误码（0 表示成功）。
        /// </summary>
        public int ErrorCode {
            get {
                return _ErrorCode;
            }
        }

        /// <summary>
        /// 获取加密狗的硬件编号（没有加密狗时为 0）。
        /// </summary>
        public int DeviceID {
            get {
                return 0;
            }
        }
    }
}
