using System;
using System.Collections.Generic;

namespace GraphMath
{
    public static class Math1
    {

        /// <summary>
        /// вычисление порядка числа value
        /// </summary>
        /// <param name="value">число, для которого требуется определить порядок</param>
        public static int GetMagnitude(ref double value)
        {
            // Scans powers from 10^-10 up to 10^10 for a scale that brings the size of value into
            // the range [1, 10).
            int min = -10;
            int max = 10;
            double j = Math.Abs(value) * Math.Pow(10, min);

            // подбираем порядок (от min до max), чтобы число попадало в диапазон от 1 до 10
            for (int i = min; i <= max; i++)
            {
                if (j >= 1 && j < 10)
                {
                    // value is rounded to one significant digit; i is returned so that value is
                    // about k * 10^-i.
                    value = Math.Sign(value) * Math.Round(j) * Math.Pow(10, -i);
                    return i;
                }
                j = j * 10;
            }

            // Zero and values outside the range reach this point; value is left unchanged.
            return 0;
        } // GetMagnitude


        /// <summary>
        /// проверка на макс и мин значений в массиве и срезка NaN и Inf
        /// </summary>
        /// <param name="list">входящий массив</param>
        /// <param name="min">минимальное значение в листе</param>
        /// <param name="max">максимальное значение в листе</param>
        public static void noNanMinMax(ref List<double> list, ref double min, ref double max)
        {
            // A list without finite values keeps both starting values.
            min = 1e40;
            max = -1e40;

            foreach (double i in list)
                if (!double.IsNaN(i) && !double.IsInfinity(i))
                {
                    if (i > max) max = i;
                    if (i < min) min = i;
                }

            // NaN and infinite entries become 5% above max, which pulls them just over the top of
            // the graph.
            for (int i = 0; i < list.Count; i++)
                if (double.IsNaN(list[i]) || double.IsInfinity(list[i]))
                    list[i] = max + Math.Abs(max) * 0.05;
        }

        /// <summary>
        /// функция Cos для градусов
        /// </summary>
        /// <param name="alfa">угол в градусах</param>
        public static double CosDeg(double alfa)
        {
            return Math.Cos(Math.PI * alfa / 180);
        }

        /// <summary>
        /// функция Sin для градусов
        /// </summary>
        /// <param name="alfa">угол в градусах</param>
        public static double SinDeg(double alfa)
        {
            return Math.Sin(Math.PI * alfa / 180);
        }
    }
}
