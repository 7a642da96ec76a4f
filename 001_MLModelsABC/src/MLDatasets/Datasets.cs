using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DataFrameABC;
using DataFrameABCCore;

namespace MLDatasets
{
    /// <summary>
    /// Наборы данных, поставляемые с библиотекой
    /// </summary>
    public static class Datasets
    {
        /// <summary>
        /// Крупнейшие города России: city, lat, lon, population (тыс. жителей);
        /// задача кластеризации по признакам lat и lon
        /// </summary>
        public static Dataset RussianCities()
        {
            string text;
            using (var s = typeof(Datasets).Assembly.GetManifestResourceStream("MLDatasets.RussianCities.csv"))
            using (var r = new StreamReader(s, Encoding.UTF8))
                text = r.ReadToEnd();
            var lines = text.Split('\n').Select(l => l.TrimEnd('\r'));
            var df = CsvLoader.LoadFromLines(lines,
                columnTypes: new Dictionary<string, ColumnType> { { "population", ColumnType.ctFloat } });
            var ds = Dataset.FromData(df, TaskType.Clustering, new[] { "lat", "lon" });
            ds.Name = "RussianCities";
            return ds;
        }
    }
}
