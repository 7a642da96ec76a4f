namespace PABCSystem
{
    /// <summary>
    /// Представляет стандартные операции ввода чтения строк и чисел из стандартного потока ввода, и вывода значений в стандартный поток вывода.
    /// </summary>
    public interface IOSystem
    {
        /// <summary>
        /// Считывает следующий символ из входного потока без считывания из него этого символа.
        /// </summary>
        /// <returns>Код следующего считываемого из входного потока символа. Если символов во входном потоке нет, то -1.</returns>
        int peek();
        /// <summary>
        /// Считывает следующий символ из входного потока.
        /// </summary>
        /// <returns> Следующий считанный из входного потока символ.</returns>
        char read_symbol();
        void read(ref int x);
        void read(ref double x);
        void read(ref char x);
        void read(ref string x);
        void read(ref byte x);
        void read(ref sbyte x);
        void read(ref short x);
        void read(ref ushort x);
        void read(ref uint x);
        void read(ref long x);
        void read(ref ulong x);
        void read(ref float x);
        void read(ref bool x);
        /// <summary>
        /// Переходит к следующей строке входного потока
        /// </summary>
        void readln();
        void write(object obj);
        unsafe void write(void* p);
        void writeln();
    }
}
