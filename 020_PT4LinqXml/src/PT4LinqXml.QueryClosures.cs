using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using PT4;

namespace PT4LinqXml
{
    // The closure classes of the queries in PT4LinqXml.Tasks52-60.cs and the small helpers of the debt tasks.
    public partial class PT4LinqXml : TaskMaker
    {
        // The attributes of an element that stand in the namespace ss2.
        private sealed class v
        {
            public string ss2;
            public IEnumerable<XAttribute> uq(XElement e)
            {
                return e.Attributes().Where(a => a.Name.Namespace == ss2);
            }
        }

        // Every street gets each of the companies.
        private sealed class y
        {
            public List<string> company1;
            public IEnumerable<string> uv(string street)
            {
                return company1;
            }
        }

        // Every house gets each of the flats; the i-th address gets the i-th name.
        private sealed class z
        {
            public List<int> flat1;
            public List<string> name1;
            public IEnumerable<int> uw(int house)
            {
                return flat1;
            }
            public Struct3 ux(flat_house fh, int i)
            {
                return new Struct3(name1[i], fh);
            }
        }

        // Each pupil gets one of the classes.
        private sealed class aa
        {
            public List<int> class1;
            public class_name uy(string name)
            {
                return new class_name(RandomVal(class1), name);
            }
        }

        // Every client gets each of the dates.
        private sealed class w
        {
            public List<DateTime> date1;
            public IEnumerable<DateTime> us(int id)
            {
                return date1;
            }
        }

        // A pair of values.
        private sealed class x<T1, T2>
        {
            public T1 e1;
            public T2 e2;
            public x(T1 e1, T2 e2)
            {
                this.e1 = e1;
                this.e2 = e2;
            }
        }

        private sealed partial class BrandStationBuilder
        {
            public XNamespace ss;
        }

        // A sum of money rounded to kopecks.
        private static double E2(double a)
        {
            return Math.Round(a, 2);
        }
    }
}
