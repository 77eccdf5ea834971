using System;

namespace ServiceTool.Util
{
  public  class UnitConversion
    {
        #region 压强(压力)

        /// <summary>
        /// 帕斯卡 转化为 米水柱
        /// </summary>
        /// <param name="value">帕(pa)斯卡</param>
        /// <returns></returns>
        public static float Kilopascal2Meter(float value)
        {
            // Negative pressure is clamped to 0 rather than converted. Example: 98.0665 kPa becomes
            // 10.0 m.
            if (value < 0) return 0;
            // Dividing by 9.80665 treats 1 m water column as 9.80665 kPa, and the result is
            // rounded to one decimal.
            return (float)Math.Round((value / 9.80665f), 1);
        }
        /// <summary>
        /// 米 水柱转化为 帕斯卡
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static float Meter2Kilopascal(float value)
        {
            if (value < 0) return 0;
            return (float)Math.Round((value * 9.80665f), 1);
        }
        /// <summary>
        /// 帕斯卡 转化为 英尺水柱			
        /// 公式为（1英尺水柱=30.48厘米水柱）
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static float Kilopascal2Feet(float value)
        {
            if (value < 0) return 0;
            // Converts to metres of water first, then divides by 0.3048 m per foot.
            return (float)Math.Round((value / 9.80665f / 0.3048f), 1);
        }
        /// <summary>
        /// 帕斯卡 转化为 百帕（毫巴）
        /// 公式为（1帕斯卡 = 0.01百帕）
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static float Kilopascal2Bar(float value)
        {
            if (value < 0) return 0;
            // Divides by 100, giving bar. Example: 101.325 kPa becomes
            // 1.0.
            return (float)Math.Round((value / 100), 1);
        }

        /// <summary>
        /// 百帕（毫巴）
        /// 公式为（1帕斯卡 = 0.01百帕）
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static float Bar2Kilopascal(float value)
        {
            if (value < 0) return 0;
            return (float)Math.Round((value * 100), 1); ;
        }

      #endregion

        #region 温度转换

        /// <summary>
        /// 热力学绝对温度 转化为 摄氏度
        /// </summary>
        /// <param name="value">绝对温度 开尔文(k)</param>
        /// <returns></returns>
        public static float Kelvin2Celsius(float value)
        {
            if (value < 0) return 0;
            // Uses 273.1, not 273.15, so results sit 0.05 below the exact value. Inputs below 0 K
            // return 0.
            return (float)Math.Round((value - 273.1), 1);
        }

        /// <summary>
        /// 热力学绝对温度 转化为 华氏度
        /// </summary>
        /// <param name="value">绝对温度 开尔文(k)</param>
        /// <returns></returns>
        public static float Kelvin2Fahrenheit(float value)
        {
            if (value < 0) return 0;
            // Celsius is rounded to one decimal before scaling, so the Fahrenheit result can carry
            // that rounding error times 1.8.
            float celsius = (float)Math.Round((value - 273.1), 1);
            return (float)(celsius * 9 / 5 + 32);
        }

        /// <summary>
        /// 摄氏度 转化为 热力学绝对温度
        /// </summary>
        /// <param name="value">摄氏度</param>
        /// <returns></returns>
        public static float Celsius2Kelvin(float value)
        {
            // Any input below -273.1 °C returns 0, which matches the lower limit used by the
            // Kelvin conversions.
            if (value < -273.1f) return 0;
            return (float)Math.Round((value + 273.1), 1);
        }

        /// <summary>
        /// m^3/h转化为USgpm
        /// </summary>
        /// <param name="MeterInput"></param>
        /// <returns></returns>
        public static double m3ph2USgpm(double MeterInput)
        {
            return Math.Round(MeterInput * 4.4028675, 1);
        }

        /// <summary>
        /// 米转换为英尺
        /// </summary>
        /// <param name="MeterInput"></param>
        /// <returns></returns>
        public static double Meter2Feet(double MeterInput)
        {
            // Rounds to two decimals, then truncates to one. Example: 1.0 m gives 3.28, then 32.8,
            // then 3.2 ft.
            double result = Math.Round(MeterInput * 3.2808, 2);

            result *= 10;
            int i = (int)(result);

            return (i / 10.0);
        }
        /// <summary>
        /// kW瓦特转换为马力
        /// 1.341022089595 
        /// </summary>
        /// <param name="kWInput"></param>
        /// <returns></returns>
        public static double kWatt2HP(double kWInput)
        {
            return Math.Round(kWInput * 1.3410221, 1);
        }

        /// <summary>
        /// W瓦特转换为马力
        /// HP
        /// </summary>
        /// <param name="WInput"></param>
        /// <returns></returns>
        public static double Watt2HP(double WInput)
        {
            // Divides by 1000 to get kW, then uses the kW factor and keeps two decimals. Example:
            // 1000 W gives 1.34.
            return Math.Round(WInput * 1.3410221 / 1000, 2);
        }

        /// <summary>
        /// 英尺转换为米
        /// </summary>
        /// <param name="FootInput"></param>
        /// <returns></returns>
        public static double Feet2Meter(double FootInput)
        {
            return Math.Round(FootInput / 3.2808, 1);
        }
        #endregion
        /// <summary>
        /// Celsius摄氏度与Fahrenheit华氏度换算
        /// </summary>
        /// <returns></returns>
        public static double Celsius2Fahrenheit(double CelsiusInput)
        {
            return Math.Round(CelsiusInput * 9 / 5 + 32, 1);
        }
    }
}
