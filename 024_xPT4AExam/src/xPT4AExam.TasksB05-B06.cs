/*
 * Builds two practice tasks with the same steps: register a title and a two-line text decoded from
 * ANSI byte codes, supply one random three-digit integer, record its quotient and remainder by 60
 * as the expected results, and set nine test runs.
 */
using System;
using System.Linq;
using System.Text;
using j=PABCSystem;
using xPT4MakerNetX;
namespace xPT4AExam
{
 public partial class xPT4AExam
 {
  public static void TaskB05()
  {
   // The task text is two decoded strings joined by a carriage return.
   pt.NewTask(0,"Операции div и mod",
AnsiText(170,240,171,172,229,173,169,249,180,174,45,40,237,169,49,169,37,183,235,233,176,176,34,176,174,190,231,42,230,233,237,169,174,41,180,184,179,183,167,38,34,237,166,167,46,175,172,232,176,232,59,141,39,176,230,54,245,171,176,170,168,229,177,173,177,177,154,39,227)+"\r"+
AnsiText(165,238,35,246,38,233,40,175,218,237,245,176,233,230,179,179,115,177,167,184,170,238,169,235,174,167,40,181,173,232,178,173,180,178,43,169,171,177,167,243,229,182,231,241,241,42,179,175,164,184,39,229,177,167,179,37,41,163,174,180,46,233,169,228,180,170,230,55,230,43,178,228)
   );
   int m=xPT4MakerNetX.xPT4MakerNetX.Random(100,999);
   pt.Data("",m);
   // For example, m=437 gives 437/60=7 and 437%60=17, because 7*60=420; since m is positive, the
   // remainder is always 0 to 59.
   pt.Res("",m/60,"",m%60);
   pt.SetTestCount(9);
  }
  public static void TaskB06()
  {
   pt.NewTask(0,"Операции div и mod",
AnsiText(173,177,35,229,170,175,249,180,170,50,233,242,35,238,37,183,170,174,176,164,233,177,190,178,241,172,237,172,177,41,180,237,46,169,51,145,40,166,167,236,234,172,43,178,107,141,39,43,231,245,231,167,170,168,229,180,241,177,176,47,227)+"\r"+
AnsiText(165,238,35,246,233,176,245,237,210,175,40,233,38,238,170,184,167,177,163,238,179,177,178,232,173,181,40,167,166,235,172,243,167,177,171,169,43,230,180,176,164,175,179,42,241,241,178,182,229,163,41,37,179,167,177,165,39,237,230,170,180,228,169,233,46,180,56,230,43,178,228)
   );
   int m=xPT4MakerNetX.xPT4MakerNetX.Random(100,999);
   pt.Data("",m);
   // Uses the same quotient and remainder by 60 as TaskB05.
   pt.Res("",m/60,"",m%60);
   pt.SetTestCount(9);
  }
 }
}
