using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace ABCDatabases
{
	/// <summary>
	/// Страна: название, столица, континент, население (человек)
	/// </summary>
	public class Country
	{
		public string Name { get; set; }
		public string Capital { get; set; }
		public string Continent { get; set; }
		public int Population { get; set; }
	}

	/// <summary>
	/// Ученик: фамилия, пол, класс, рост (см), учится ли в компьютерной школе
	/// </summary>
	public class Pupil
	{
		public string Name { get; set; }
		public ТипПола Пол { get; set; }
		/// <summary>
		/// Второе имя свойства Пол
		/// </summary>
		public ТипПола Gender { get => Пол; set => Пол = value; }
		public int Cls { get; set; }
		public int Height { get; set; }
		public bool InSunSchool { get; set; }
	}

	/// <summary>
	/// Базы данных стран и учеников, поставляемые с группой заданий (файлы Countries.csv и Pupils.csv)
	/// </summary>
	public static class ABCDatabases
	{
		static string[][] Rows(string file)
		{
			using (var s = typeof(ABCDatabases).Assembly.GetManifestResourceStream("ABCDatabases." + file))
			using (var r = new StreamReader(s, Encoding.UTF8))
				return r.ReadToEnd().Split('\n').Skip(1).Select(l => l.TrimEnd('\r')).Where(l => l != "")
					.Select(l => l.Split(';')).ToArray();
		}

		/// <summary>
		/// Массив стран (новый при каждом вызове)
		/// </summary>
		public static Country[] GetCountries()
		{
			return Rows("Countries.csv").Select(f => new Country
			{
				Name = f[0], Capital = f[1], Continent = f[2], Population = int.Parse(f[3], CultureInfo.InvariantCulture)
			}).ToArray();
		}

		/// <summary>
		/// Массив учеников (новый при каждом вызове)
		/// </summary>
		public static Pupil[] GetPupils()
		{
			return Rows("Pupils.csv").Select(f => new Pupil
			{
				Name = f[0], Пол = f[1] == "Муж" ? ТипПола.Муж : ТипПола.Жен,
				Cls = int.Parse(f[2], CultureInfo.InvariantCulture), Height = int.Parse(f[3], CultureInfo.InvariantCulture),
				InSunSchool = f[4] == "true"
			}).ToArray();
		}

		/// <summary>
		/// Описание страны: её свойства через запятую
		/// </summary>
		public static string PrintAttributeString(Country c)
		{
			return string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}, {3}", c.Name, c.Capital, c.Continent, c.Population);
		}

		/// <summary>
		/// Описание ученика: его свойства через запятую
		/// </summary>
		public static string PrintAttributeString(Pupil p)
		{
			return string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}, {3}, {4}", p.Name, p.Пол, p.Cls, p.Height, p.InSunSchool ? "КШ" : "-");
		}
	}
}
