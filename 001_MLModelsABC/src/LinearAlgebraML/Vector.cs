using System;
using System.Linq;
using MLExceptions;
using LinearAlgebraML;
using PABCSystem;

//code
namespace LinearAlgebraML
{
    public class Vector 
    {
        /// <summary>
        /// Внутренний массив хранения элементов вектора как список значений с плавающей точкой двойной точности.
        /// </summary>
        internal double[] fdata;
        /// <summary>
        /// Формат строки, используемый для представления данных:Форматы:Default-«общий»(в составе класса),Smart-(формат подстраивается под данные)
        /// </summary>
        internal static string fDefaultStringFormat = "smart";
        
        /// <summary>
        /// Индексатор для доступа к элементу вектора по индексу.Используется для чтения и записи значения элемента.
        /// </summary>
        public double this[int i]
        {
            get
            {
                var res = GetElement(i);
                return res;
            }
            set
            {
                SetData(i, value);
            }
        }
        
        /// <summary>
        /// Возвращает количество элементов вектора
        /// </summary>
        internal int GetLength()
        {
            var res = fdata.Length;
            return res;
        }
        
        /// <summary>
        /// Длина вектора
        /// </summary>
        public int Length
        {
            get
            {
                return GetLength();
            }
        }
        
        /// <summary>
        /// Конструктор создания вектора по заданной длине.Проверяет корректность аргумента и выбрасывает исключение при некорректном значении.
        /// </summary>
        public Vector(int n)
        {
            if (n < 0)
            {
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("Длина вектора должна быть неотрицательной!!Vector length must be non-negative", new object[0]);
            }
            fdata = new double[n];
        }
        
        /// <summary>
        /// Конструктор создания вектора по массиву значений.Проверяет корректность аргумента и выбрасывает исключение при некорректном значении.
        /// </summary>
        public Vector(double[] values)
        {
            if (values == null)
            {
                MLExceptions.MLExceptions.ArgumentNullError("values не может быть nil!!values cannot be nil", new object[0]);
            }
            fdata = PABCSystem.PABCSystem.Copy(values);
        }
        
        /// <summary>
        /// Конструктор создания вектора по массиву целочисленных значений.Проверяет корректность аргумента и выбрасывает исключение при некорректном значении.
        /// </summary>
        public Vector(int[] values)
        {
            if (values == null)
            {
                MLExceptions.MLExceptions.ArgumentNullError("values не может быть nil!!values cannot be nil", new object[0]);
            }
            fdata = values.Select((a) => 
            {
                double res;
                res = a;
                return res;
            }).ToArray();
        }
        
        /// <summary>
        /// Неявное преобразование массива вещественных чисел в объект Vector.Позволяет использовать массив double как Vector в выражениях.
        /// </summary>
        public static implicit operator Vector(double[] a)
        {
            var res = new Vector(a);
            return res;
        }
        
        /// <summary>
        /// Неявное преобразование массива целых чисел в объект Vector.Позволяет использовать массив int как Vector в выражениях.
        /// </summary>
        public static implicit operator Vector(int[] a)
        {
            var res = new Vector(a);
            return res;
        }
        
        /// <summary>
        /// Внутренний массив элементов вектора
        /// </summary>
        public double[] Data
        {
            get
            {
                return fdata;
            }
        }
        
        protected internal double[] BackingData
        {
            get
            {
                return fdata;
            }
            set
            {
                fdata = value;
            }
        }
        
        protected internal double[] StorageData
        {
            get
            {
                return fdata;
            }
            set
            {
                fdata = value;
            }
        }
        
        protected internal double[] InternalData
        {
            get
            {
                return fdata;
            }
            set
            {
                fdata = value;
            }
        }
        
        /// <summary>
        /// Возвращает текстовое представление вектора
        /// </summary>
        public override string ToString()
        {
            var res = "";
            var formatter = new LinearAlgebraML_implementation______.ValueFormatter();
            formatter.Format = fDefaultStringFormat;
            res = string.Format("{0}", PABCSystem.PABCSystem.__ApplyO2S(fdata.Select(new Func<double, string>(formatter.FormatValue))));
            return res;
        }
        
        /// <summary>
        /// Возвращает элемент вектора по индексу
        /// </summary>
        internal double GetElement(int i)
        {
            var res = fdata[i];
            return res;
        }
        
        /// <summary>
        /// Записывает значение элемента вектора по индексу
        /// </summary>
        internal void SetData(int i, double value)
        {
            fdata[i] = value;
        }
        
        /// <summary>
        /// Возвращает новый вектор, полученный делением каждого элемента на скаляр
        /// </summary>
        public static Vector operator /(Vector v, double alpha)
        {
            if (alpha == 0d)
            {
                throw new DivideByZeroException(PABCSystem.PABCSystem.GetTranslation("Деление на ноль при делении вектора на скаляр!!Division by zero in Vector / scalar"));
            }
            var result = new Vector(v.Length);
            var inv = 1d / alpha;
            for (var i = 0; i <= v.Length - 1; i++)
            {
                result.fdata[i] = v.fdata[i] * inv;
            }
            return result;
        }
        
        /// <summary>
        /// Применяет функцию ко всем элементам вектора и возвращает result
        /// </summary>
        public Vector Apply(Func<double, double> f)
        {
            var res = new Vector(Length);
            for (var i = 0; i <= Length - 1; i++)
            {
                res[i] = f(this[i]);
            }
            return res;
        }
        
        /// <summary>
        /// Возвращает поэлементный квадратный корень
        /// </summary>
        public Vector Sqrt()
        {
            var res = Apply(PABCSystem.PABCSystem.Sqrt);
            return res;
        }
        
        /// <summary>
        /// Проверяет, что вектор не пуст; иначе ArgumentException
        /// </summary>
        internal static void CheckNonEmpty(Vector v)
        {
            if (v.Length == 0)
            {
                MLExceptions.MLExceptions.ArgumentError("Вектор пуст!!Vector is empty", new object[0]);
            }
        }
        
        /// <summary>
        /// Вычисляет сумму всех элементов
        /// </summary>
        public double Sum()
        {
            double result;
            var s = 0d;
            for (var i = 0; i <= Length - 1; i++)
            {
                s += fdata[i];
            }
            result = s;
            return result;
        }
        
        /// <summary>
        /// Вычисляет среднее арифметическое значение
        /// </summary>
        public double Mean()
        {
            CheckNonEmpty(this);
            var res = this.Sum() / Length;
            return res;
        }
        
        /// <summary>
        /// Создает копию вектора
        /// </summary>
        public Vector Clone()
        {
            var res = new Vector(fdata);
            return res;
        }
        
        /// <summary>
        /// Вычисляет скалярное произведение двух векторов
        /// </summary>
        public double Dot(Vector b)
        {
            double result;
            if (!(Length == b.Length))
            {
                MLExceptions.MLExceptions.DimensionError("Размерности не совпадают: {0} и {1}!!Dimension mismatch: {0} and {1}", new object[] { Length, b.Length });
            }
            var s = 0d;
            for (var i = 0; i <= Length - 1; i++)
            {
                s += this[i] * b[i];
            }
            result = s;
            return result;
        }
        
        /// <summary>
        /// Возвращает новый вектор, полученный прибавлением скаляра к каждому элементу
        /// </summary>
        public static Vector operator +(Vector v, double c)
        {
            var result = new Vector(v.Length);
            for (var i = 0; i <= v.Length - 1; i++)
            {
                result[i] = v[i] + c;
            }
            return result;
        }
        
        /// <summary>
        /// Проверяет совпадение длин; иначе и ArgumentException
        /// </summary>
        internal static void CheckSameLength(Vector a, Vector b)
        {
            if (!(a.Length == b.Length))
            {
                MLExceptions.MLExceptions.ArgumentError("Несоответствие длины векторов: {0} и {1}!!Vector length mismatch: {0} vs {1}", new object[] { a.Length, b.Length });
            }
        }
        
        /// <summary>
        /// Поэлементное присваивание суммы:a += b(по месту)
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static Vector op_AdditionAssignment(Vector a, Vector b)
        {
            CheckSameLength(a, b);
            Vector result;
            for (var i = 0; i <= a.Length - 1; i++)
            {
                a.fdata[i] = a.fdata[i] + b.fdata[i];
            }
            result = a;
            return result;
        }

        /// <summary>
        /// Поэлементное умножение на скаляр с присваиванием: a *= alpha(по месту)
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static Vector op_MultiplicationAssignment(Vector a, double alpha)
        {
            Vector result;
            for (var i = 0; i <= a.Length - 1; i++)
            {
                a.fdata[i] = a.fdata[i] * alpha;
            }
            result = a;
            return result;
        }

        /// <summary>
        /// Сумма векторов (новый вектор); a += b использует её
        /// </summary>
        public static Vector operator +(Vector a, Vector b)
        {
            return op_AdditionAssignment(new Vector(a.fdata), b);
        }

        /// <summary>
        /// Произведение вектора на скаляр (новый вектор); a *= alpha использует его
        /// </summary>
        public static Vector operator *(Vector a, double alpha)
        {
            return op_MultiplicationAssignment(new Vector(a.fdata), alpha);
        }

        /// <summary>
        /// Возвращает подвектор, состоящий из элементов по указанным индексам
        /// </summary>
        public Vector SubvectorBy(int[] indices)
        {
            var res = new Vector(indices.Length);
            for (var i = 0; i <= indices.Length - 1; i++)
            {
                res[i] = this[indices[i]];
            }
            return res;
        }
        
        /// <summary>
        /// Вычисляет среднее арифметическое значение (то же, что Mean)
        /// </summary>
        public double Average()
        {
            var res = Mean();
            return res;
        }
        
    }
}
//end
