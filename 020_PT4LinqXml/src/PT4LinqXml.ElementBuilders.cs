/*
 * Turns gas-station records (Struct2) and debtor records (Struct3), or LINQ groupings of them,
 * into XElement trees. Each builder puts its element names in an XNamespace held in an ss field.
 * The grouping methods sort at every level and nest further GroupBy calls to build multi-level
 * trees. StreetBrandTableBuilder and BrandSummaryBuilder read the namespace through an outer
 * builder and take ready-made key sequences, so those fields must be set before their methods run.
 * Many element names are built by joining a prefix to a record value, so the result has to be a
 * valid XML name.
 */
namespace PT4LinqXml {
  using System; using System.Linq; using System.Text;
  using System.Collections; using System.Collections.Generic;
  using System.Xml.Linq; using System.Xml;
  using PT4; using System.Security; using System.Runtime;

  public partial class PT4LinqXml: TaskMaker {

    private sealed partial class BrandStationBuilder {
      /// <summary>
      /// The "b" prefix keeps a numeric brand from starting the element name, so brand 92 becomes
      /// element b92.
      /// </summary>
      public XElement ToBrandElement(Struct2 e) {
        return new XElement(ss + ("b" + e.brand),
          new XAttribute("company", e.company),
          new XAttribute("street", e.street),
          new XAttribute("price", e.price));
      }
    }

    private sealed class CompanyGroupBuilder {
      public XNamespace ss;
      public XElement ToStation(Struct2 e) {
        return new XElement(ss + "station",
          new XAttribute("brand", e.brand),
          new XAttribute("price", e.price),
          new XElement(ss + "company", e.company),
          new XElement(ss + "street", e.street));
      }
      /// <summary>
      /// Brands are listed in descending order and streets in ascending order within each brand.
      /// Each price element carries its street as an attribute and the price as its text.
      /// </summary>
      public XElement ToCompany(IGrouping<string, Struct2> e) {
        return new XElement(ss + "company",
          new XAttribute("name", e.Key),
          e.GroupBy(e1 => e1.brand)
           .OrderByDescending(e1 => e1.Key)
           .Select(e1 => new XElement(ss + "brand",
             new XAttribute("value", e1.Key),
             e1.OrderBy(e2 => e2.street)
               .Select(e2 => new XElement(ss + "price",
                 new XAttribute("street", e2.street),
                 e2.price)))));
      }
    }

    private sealed class BrandPriceGroupBuilder {
      public XNamespace ss;
      public XElement ToStation(Struct2 e) {
        return new XElement(ss + "station",
          new XAttribute("street", e.street),
          new XAttribute("company", e.company),
          new XElement(ss + "info",
            new XAttribute("brand", e.brand),
            new XAttribute("price", e.price)));
      }
      /// <summary>
      /// Within one brand, prices are grouped in descending order into p-prefixed elements, for
      /// example p48 before p45. Stations at the same price are sorted by street, then by company.
      /// </summary>
      public XElement ToBrand(IGrouping<int, Struct2> e) {
        return new XElement(ss + ("b" + e.Key),
          e.GroupBy(e1 => e1.price)
           .OrderByDescending(e1 => e1.Key)
           .Select(e1 => new XElement(ss + ("p" + e1.Key),
             e1.OrderBy(e2 => e2.street)
               .ThenBy(e2 => e2.company)
               .Select(e2 => new XElement(ss + "info",
                 new XAttribute("street", e2.street),
                 new XAttribute("company", e2.company))))));
      }
    }

    private sealed class MinPriceBuilder {
      public XNamespace ss;
      /// <summary>
      /// Records keep the group's own order, because nothing here sorts them.
      /// </summary>
      public XElement ToStreetPrices(IGrouping<string, Struct2> e) {
        return new XElement(ss + e.Key,
          e.Select(e1 => new XElement(ss + "price",
            new XAttribute("street", e1.street),
            new XAttribute("brand", e1.brand),
            e1.price)));
      }
      /// <summary>
      /// The result selector keeps both the brand's minimum and its full record set, so that all
      /// stations at that minimum can be picked out. Ties give several elements: prices 50, 48 and
      /// 48 give a minimum of 48 and two min-price elements, ordered by company.
      /// </summary>
      public XElement ToMinPrices(IGrouping<string, Struct2> e) {
        return new XElement(ss + e.Key,
          e.GroupBy(e1 => e1.brand,
              (k, e1) => new { Key = k, Min = e1.Min(e2 => e2.price), Seq = e1 })
           .OrderBy(e1 => e1.Key)
           .Select(e1 => new XElement(ss + ("b" + e1.Key),
             e1.Seq.Where(e2 => e2.price == e1.Min)
               .OrderBy(e2 => e2.company)
               .Select(e2 => new XElement(ss + "min-price",
                 new XAttribute("company", e2.company),
                 e1.Min)))));
      }
    }

    private sealed class StreetCompanyBuilder {
      public XNamespace ss;
      /// <summary>
      /// Records keep the group's own order, with one company element per record.
      /// </summary>
      public XElement ToCompanies(IGrouping<string, Struct2> e) {
        return new XElement(ss + e.Key,
          e.Select(e1 => new XElement(ss + "company",
            new XAttribute("name", e1.company),
            new XElement(ss + "brand", e1.brand),
            new XElement(ss + "price", e1.price))));
      }
      /// <summary>
      /// brand-count counts every record in the group, so repeated brands are counted more than
      /// once.
      /// </summary>
      public XElement ToBrandCount(IGrouping<string, Struct2> e) {
        return new XElement(ss + e.Key,
          new XAttribute("brand-count", e.Count()),
          e.OrderBy(e1 => e1.brand)
           .Select(e1 => new XElement(ss + ("b" + e1.brand),
             new XAttribute("price", e1.price))));
      }
    }

    private sealed class StationNameBuilder {
      public XNamespace ss;
      public XElement ToBrand(Struct2 e) {
        // The station attribute joins street and company with an underscore.
        return new XElement(ss + ("brand" + e.brand),
          new XElement(ss + "company",
            new XAttribute("station", e.street + "_" + e.company),
            new XAttribute("price", e.price)));
      }
    }

    private sealed class StreetBrandTableBuilder {
      /// <summary>
      /// Supplies the namespace through its ss field.
      /// </summary>
      public StationNameBuilder outer;
      /// <summary>
      /// Street names, whose order fixes the order of the child elements.
      /// </summary>
      public IOrderedEnumerable<string> str;
      /// <summary>
      /// Brands, whose order fixes the order of the attributes on each street element.
      /// </summary>
      public IEnumerable<int> bran;
      /// <summary>
      /// GroupJoin keeps every street in str, including streets with no records in this group, so
      /// each group gets the same set of child elements. For each brand in bran the attribute takes
      /// the price of the first matching record. DefaultIfEmpty gives ElementAt(0) an element to
      /// read even when no record on that street has the brand.
      /// </summary>
      public XElement ToStreetTable(IGrouping<string, Struct2> e) {
        return new XElement(outer.ss + e.Key,
          str.GroupJoin(e, k1 => k1, k2 => k2.street,
              (e1, ee2) => new { str = e1, br = ee2 })
             .Select(e3 => new XElement(outer.ss + e3.str,
               bran.Select(e1 => new XAttribute("brand" + e1,
                 e3.br.Where(e2 => e1 == e2.brand)
                   .DefaultIfEmpty()
                   .ElementAt(0).price)))));
      }
    }

    private sealed class CompanyStreetBuilder {
      public XNamespace ss;
      /// <summary>
      /// The element name joins company and street. The brand and price children are created
      /// without ss, so they have no namespace.
      /// </summary>
      public XElement ToStation(Struct2 e) {
        return new XElement(ss + (e.company + "_" + e.street),
          new XElement("brand", e.brand),
          new XElement("price", e.price));
      }
    }

    private sealed class BrandSummaryBuilder {
      public CompanyStreetBuilder outer;
      public IEnumerable<int> bran;
      /// <summary>
      /// Every brand in bran produces an element, even a brand with no stations in this group. The
      /// element's text is the average price. DefaultIfEmpty().Count() turns an empty count into 1,
      /// so a brand with no stations gets 0 / 1 = 0 and no division by zero. Prices 40 and 50 give
      /// 90 / 2 = 45.
      /// </summary>
      public XElement ToBrandSummary(IGrouping<string, Struct2> e) {
        return new XElement(outer.ss + e.Key,
          bran.GroupJoin(e, k1 => k1, k2 => k2.brand,
              (e1, ee2) => new { br = e1, pr = ee2 })
            .Select(e3 => new XElement(outer.ss + ("brand" + e3.br),
              new XAttribute("station-count", e3.pr.Count()),
              e3.pr.Sum(e4 => e4.price) / e3.pr.DefaultIfEmpty().Count())));
      }
    }

    private sealed class DebtRecordBuilder {
      public XNamespace ss;
      /// <summary>
      /// Produces the same record as ToDebt but with every field as a child element. ToDebt moves
      /// house and flat into attributes.
      /// </summary>
      public XElement ToRecord(Struct3 e) {
        return new XElement(ss + "record",
          new XElement(ss + "house", e.house),
          new XElement(ss + "flat", e.flat),
          new XElement(ss + "name", e.name),
          new XElement(ss + "debt", e.debt));
      }
      public XElement ToDebt(Struct3 e) {
        return new XElement(ss + "debt",
          new XAttribute("house", e.house),
          new XAttribute("flat", e.flat),
          new XElement(ss + "name", e.name),
          new XElement(ss + "value", e.debt));
      }
    }

    private sealed class DebtAddressBuilder {
      public XNamespace ss;
      public XElement ToDebt(Struct3 e) {
        return new XElement(ss + "debt",
          new XAttribute("house", e.house),
          new XAttribute("flat", e.flat),
          new XAttribute("name", e.name),
          e.debt);
      }
      /// <summary>
      /// House 12, flat 40 gives element address12-40.
      /// </summary>
      public XElement ToAddress(Struct3 e) {
        return new XElement(ss + ("address" + e.house + "-" + e.flat),
          new XAttribute("name", e.name),
          new XAttribute("debt", e.debt));
      }
    }

    private sealed class EntranceBuilder {
      public XNamespace ss;
      public XElement ToDebt(Struct3 e) {
        return new XElement(ss + "debt",
          new XAttribute("house", e.house),
          new XAttribute("flat", e.flat),
          new XElement(ss + "name", e.name),
          new XElement(ss + "value", e.debt));
      }
      /// <summary>
      /// Entrances hold 36 flats: (flat - 1) / 36 + 1 maps flats 1–36 to 1 and flat 37 to 2. Debts
      /// are listed from largest to smallest within each entrance.
      /// </summary>
      public XElement ToHouse(IGrouping<int, Struct3> e) {
        return new XElement(ss + "house",
          new XAttribute("number", e.Key),
          e.GroupBy(e1 => (e1.flat - 1) / 36 + 1)
           .OrderBy(e1 => e1.Key)
           .Select(e1 => new XElement(ss + "entrance",
             new XAttribute("number", e1.Key),
             e1.OrderByDescending(e2 => e2.debt)
               .Select(e2 => new XElement(ss + "debt",
                 new XAttribute("name", e2.name),
                 new XAttribute("flat", e2.flat),
                 e2.debt)))));
      }
    }

    private sealed class FloorBuilder {
      public XNamespace ss;
      /// <summary>
      /// Each field becomes a child element with a value attribute. The grouping overload below
      /// takes a whole house instead.
      /// </summary>
      public XElement ToHouse(Struct3 e) {
        return new XElement(ss + "house",
          new XAttribute("value", e.house),
          new XElement(ss + "flat", new XAttribute("value", e.flat)),
          new XElement(ss + "name", new XAttribute("value", e.name)),
          new XElement(ss + "debt", new XAttribute("value", e.debt)));
      }
      /// <summary>
      /// With 36 flats per entrance and 4 per floor, (flat - 1) % 36 / 4 + 1 gives the floor: flat
      /// 41 → 40 % 36 = 4 → 4 / 4 = 1 → floor 2. Floors are listed top-down. Spaces in a name
      /// become underscores because XML element names cannot contain spaces.
      /// </summary>
      public XElement ToHouse(IGrouping<int, Struct3> e) {
        return new XElement(ss + ("house" + e.Key),
          e.GroupBy(e1 => (e1.flat - 1) % 36 / 4 + 1)
           .OrderByDescending(e1 => e1.Key)
           .Select(e1 => new XElement(ss + ("floor" + e1.Key),
             e1.OrderBy(e2 => e2.name)
               .Select(e2 => new XElement(ss + e2.name.Replace(' ', '_'),
                 new XAttribute("flat", e2.flat),
                 new XAttribute("debt", e2.debt))))));
      }
    }

    private sealed partial class DebtGroupBuilder {
      public XNamespace ss;
    }
  }
}
