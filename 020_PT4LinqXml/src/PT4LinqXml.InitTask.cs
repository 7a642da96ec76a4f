/*
 * Maps a task number to the method that builds that task, and holds shared material for building
 * tasks: six topic titles, pools of surnames, school subjects, fuel companies, streets and fuel
 * grades, plus small record structs. InitTask is the entry point: numbers 1 to 90 each call the
 * matching LinqXml method, and any other number does nothing. The struct constructors fill some
 * fields from RandomN and RandomR, so two instances built from the same arguments still differ.
 * Struct3 stores only a flat number and derives its entrance and floor from it on each read.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text;
using System.Security;
using PT4;

namespace PT4LinqXml
{
 [SecuritySafeCritical]public partial class PT4LinqXml: TaskMaker
    {
        /// <summary>
        /// Takes a task number and calls the LinqXml method with that same number, one case per
        /// number from 1 to 90; the blocks of five are only visual grouping.
        /// </summary>
        [SecuritySafeCritical]
        private static void InitTask(int num)
        {
            switch (num)
            {
                case 1: LinqXml1(); break;
                case 2: LinqXml2(); break;
                case 3: LinqXml3(); break;
                case 4: LinqXml4(); break;
                case 5: LinqXml5(); break;

                case 6: LinqXml6(); break;
                case 7: LinqXml7(); break;
                case 8: LinqXml8(); break;
                case 9: LinqXml9(); break;
                case 10: LinqXml10(); break;

                case 11: LinqXml11(); break;
                case 12: LinqXml12(); break;
                case 13: LinqXml13(); break;
                case 14: LinqXml14(); break;
                case 15: LinqXml15(); break;

                case 16: LinqXml16(); break;
                case 17: LinqXml17(); break;
                case 18: LinqXml18(); break;
                case 19: LinqXml19(); break;
                case 20: LinqXml20(); break;

                case 21: LinqXml21(); break;
                case 22: LinqXml22(); break;
                case 23: LinqXml23(); break;
                case 24: LinqXml24(); break;
                case 25: LinqXml25(); break;

                case 26: LinqXml26(); break;
                case 27: LinqXml27(); break;
                case 28: LinqXml28(); break;
                case 29: LinqXml29(); break;
                case 30: LinqXml30(); break;

                case 31: LinqXml31(); break;
                case 32: LinqXml32(); break;
                case 33: LinqXml33(); break;
                case 34: LinqXml34(); break;
                case 35: LinqXml35(); break;

                case 36: LinqXml36(); break;
                case 37: LinqXml37(); break;
                case 38: LinqXml38(); break;
                case 39: LinqXml39(); break;
                case 40: LinqXml40(); break;

                case 41: LinqXml41(); break;
                case 42: LinqXml42(); break;
                case 43: LinqXml43(); break;
                case 44: LinqXml44(); break;
                case 45: LinqXml45(); break;

                case 46: LinqXml46(); break;
                case 47: LinqXml47(); break;
                case 48: LinqXml48(); break;
                case 49: LinqXml49(); break;
                case 50: LinqXml50(); break;

                case 51: LinqXml51(); break;
                case 52: LinqXml52(); break;
                case 53: LinqXml53(); break;
                case 54: LinqXml54(); break;
                case 55: LinqXml55(); break;

                case 56: LinqXml56(); break;
                case 57: LinqXml57(); break;
                case 58: LinqXml58(); break;
                case 59: LinqXml59(); break;
                case 60: LinqXml60(); break;

                case 61: LinqXml61(); break;
                case 62: LinqXml62(); break;
                case 63: LinqXml63(); break;
                case 64: LinqXml64(); break;
                case 65: LinqXml65(); break;

                case 66: LinqXml66(); break;
                case 67: LinqXml67(); break;
                case 68: LinqXml68(); break;
                case 69: LinqXml69(); break;
                case 70: LinqXml70(); break;

                case 71: LinqXml71(); break;
                case 72: LinqXml72(); break;
                case 73: LinqXml73(); break;
                case 74: LinqXml74(); break;
                case 75: LinqXml75(); break;

                case 76: LinqXml76(); break;
                case 77: LinqXml77(); break;
                case 78: LinqXml78(); break;
                case 79: LinqXml79(); break;
                case 80: LinqXml80(); break;

                case 81: LinqXml81(); break;
                case 82: LinqXml82(); break;
                case 83: LinqXml83(); break;
                case 84: LinqXml84(); break;
                case 85: LinqXml85(); break;

                case 86: LinqXml86(); break;
                case 87: LinqXml87(); break;
                case 88: LinqXml88(); break;
                case 89: LinqXml89(); break;
                case 90: LinqXml90(); break;


                // Numbers outside 1 to 90, such as 0, 91 or negatives, land here and build no
                // task, without raising any error.
                default: break;
            }
        }

        /// <summary>
        /// Passes the string on unchanged to ActivateNET.
        /// </summary>
        [SecuritySafeCritical]
        public static void activate(string s)
        { ActivateNET(s); }

        /// <summary>
        /// Topic titles passed to CreateTask. LinqXml23 to LinqXml40 use topic3 (transforming a
        /// document), and LinqXml41 uses topic4 (type conversion while processing a document).
        /// </summary>
        static string topic1 = "Создание XML-документа";

        static string topic2 = "Анализ содержимого XML-документа";

        static string topic3 = "Преобразование XML-документа";

        static string topic4 = "Преобразование типов при обработке XML-документа";

        static string topic5 = "Работа с пространствами имен XML-документа";

        static string topic6 = "Дополнительные задания на обработку XML-документов";

        /// <summary>
        /// Pool of 40 surnames, in both masculine and feminine forms.
        /// </summary>
        static string[] fam = { "Иванов", "Петров", "Сидоров", "Кузнецов", "Филиппов", "Сергеев", "Александров", "Петухов",
"Пономарев", "Яшин", "Греков", "Иванова", "Кузнецова", "Алексеева", "Зайцев", "Волкова", "Фролов", "Юрьев", "Бондарев", "Семенов",
"Семенова", "Федченко", "Марченко", "Борисова", "Петровский", "Беляева", "Белкин", "Лысенко", "Сорокина", "Пастухов", "Юрьева", "Кондратьев",
"Тимофеев", "Степанова", "Якимов", "Юсов", "Степанов", "Руденко", "Демидов", "Леонидов"};

        /// <summary>
        /// Eight school subject names; Struct4 stores one of them next to a random mark.
        /// </summary>
        static string[] subject = {"Алгебра", "Геометрия", "Информатика", "Физика", "Химия", "Биология","История","Литература"}; 

        /// <summary>
        /// Twelve fuel company names; Struct2 combines one with a street and a fuel grade.
        /// </summary>
        static string[] company = {"Авангард","Альфа-нефть","Лидер","Люкс-ойл","Нефть-плюс","Нефть-супер","Ойл-бренд",
         "Ойл-вест","Оптима","Премьер-нефть","Стандард-ойл","Юг-нефть"};

        /// <summary>
        /// Thirty street names, each already including the abbreviated street prefix.
        /// </summary>
        static string[] street = {"ул.Авиаторов","ул.Айвазовского","ул.Березовая","ул.Брюллова","ул.Гагаринская","ул.Гоголя", 
    "ул.Достоевского","ул.Есенина","ул.Космонавтов","ул.Крепостная","ул.Лермонтовская","ул.Лесная", "ул.Маяковского","ул.Мусоргского",
    "ул.Первомайская","ул.Петровская","ул.Планерная","ул.Победы","ул.Почтовая","ул.Пушкинская", "ул.Репина","ул.Садовая",
    "ул.Строителей","ул.Университетская","ул.Фабричная","ул.Центральная","ул.Чайковского", "ул.Чехова","ул.Школьная","ул.Южная"};

        /// <summary>
        /// The three fuel grades. Struct2 prices only these values; any other brand keeps a price
        /// of 0.
        /// </summary>
        static int[] brand = { 92,95,98};

        static string io = "АБВГДИКЛМНОПРСТФЮЯ";

        /// <summary>
        /// An id and a date, plus a random duration set in the constructor.
        /// </summary>
        struct Struct1
        {
            public int id;
            public DateTime date;
            public TimeSpan time;
            public Struct1(int id1, DateTime date1)
            {
                id = id1;
                date = date1;
                // Hours come from RandomN(1, 30) and minutes from RandomN(0, 59). Hours above 23
                // roll over into days, so 26 hours 15 minutes is stored as 1 day 02:15, and
                // TotalHours still gives 26.25.
                time = new TimeSpan(RandomN(1, 30), RandomN(0, 59), 0);
            }
        }

        /// <summary>
        /// A station record holding a street, a company, a fuel grade and a price derived from the
        /// grade.
        /// </summary>
        struct Struct2
        {
            public string street;
            public string company;
            public int brand;
            public int price;
            public Struct2(string street1, string company1, int brand1)
            {
                street = street1;
                company = company1;
                brand = brand1;
                // Assigned first because a struct constructor must set every field; this 0 is also
                // the price left for any brand other than 92, 95 or 98.
                price = 0;
                switch (brand)
                {
                    // Each grade has its own base price plus a random number of 50-unit steps. For
                    // grade 92, a draw of 3 gives 2000 + 150 = 2150. Grade 98 draws its step count
                    // from RandomN(0, 8), the others from RandomN(0, 6).
                    case 92: price = 2000 + RandomN(0, 6)*50; break;
                    case 95: price = 2300 + RandomN(0, 6) * 50; break;
                    case 98: price = 2600 + RandomN(0, 8) * 50; break;
               }
            }
        }

        /// <summary>
        /// A pair of flat and house numbers, consumed by the Struct3 constructor.
        /// </summary>
        struct flat_house
        {
            public int flat;
            public int house;
            public flat_house(int flat1,int house1)
            {
                flat = flat1;
                house = house1;
            }
        }

        /// <summary>
        /// A debtor record holding a name, house and flat, and a random debt set in the
        /// constructor.
        /// </summary>
        struct Struct3
        {
            public int house;
            public int flat;
            public string name;
            public double debt;
            public Struct3(string name1, flat_house flat_house1)
            {
                name=name1;
                flat = flat_house1.flat;
                house = flat_house1.house;
                // The debt is drawn from RandomR(100.0, 2000.0) and rounded to two decimals, so
                // 512.347 becomes 512.35.
                debt = Math.Round(RandomR(100.0, 2000.0), 2);
            }
            // Houses have 144 flats in 4 entrances of 9 floors, 4 flats a floor.
            public int entrance { get { return (flat - 1) / 36 + 1; } }
            /// <summary>
            /// Both formulas count flats from 1. Flat 77 gives (77 - 1) / 36 + 1 = entrance 3 and
            /// (76 % 36) / 4 + 1 = floor 2; flat 144 gives entrance 4, floor 9.
            /// </summary>
            public int floor { get { return (flat - 1) % 36 / 4 + 1; } }
        }

        /// <summary>
        /// A class number paired with a pupil name; the aa closure builds one per name, taking a
        /// random class from its list.
        /// </summary>
        struct class_name
        {
            public int cl;
            public string name;
            public class_name(int class1, string name1)
            {
                cl = class1;
                name = name1;
            }
        }

        /// <summary>
        /// One mark record: class and name taken from a class_name, plus a subject and a mark drawn
        /// with RandomN(2, 5).
        /// </summary>
        struct Struct4
        {
            public int cl;
            public string name;
            public string subject;
            public int mark;
            public Struct4(class_name class_name1, string subject1)
            {
                cl = class_name1.cl;
                name = class_name1.name;
                subject = subject1;
                mark = RandomN(2, 5);
            }
        }
    }
}
