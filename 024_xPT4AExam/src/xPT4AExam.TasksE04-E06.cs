/*
 * Three task generators each register a task with pt, draw a random count N and report input data.
 * Each then passes, as the expected result, a list of N terms of a geometric sequence that starts
 * at 1. The ratio comes from a one-line helper per task: 3 for TaskE04, and 4 for TaskE05 and
 * TaskE06. Each method calls NewTask, then Data, then Res, then SetTestCount(9).
 */
using xPT4MakerNetX;
namespace xPT4AExam
{
  using System;
  using System.Numerics;
  using System.Linq;
  using System.Collections.Generic;
  using static xPT4MakerNetX.xPT4MakerNetX;
  
  public partial class xPT4AExam
  {
    public static void TaskE04()
    {
      pt.NewTask(28, "Геометрическая прогрессия",
        "Найдите сумму всех положительных чисел из списка, которые кратны " + "6" + (char)13
       + "Входные данные:" + (char)13
       + "Даны два числа m и n " + (char)13   
       + "Числа входят в задачу " + (char)13           
       + "Выходные данные:" + (char)13 
       + "Найдите сумму всех положительных чисел из списка, которые кратны " + "6" + (char)13);
      // N sets how many terms the result list gets, so it also sets the highest power of the ratio
      // it contains.
      int N=xPT4MakerNetX.xPT4MakerNetX.Random(4,10);
      // The reported M is a rounded random value whose bounds come from exp applied to 3f with
      // exponents N-1 and N, while the result list below is built from N alone.
      pt.Data("M = ",                 
                Random(PABCSystem.PABCSystem.Round(PABCSystem_implementation______.PABCSystem_implementation______.exp(3f,(N-1))+1),
                       PABCSystem.PABCSystem.Round(PABCSystem_implementation______.PABCSystem_implementation______.exp(3f,(N))))); //Округление
    List<int> arrr=new List<int>(){};
    int QQ = 1;
    // Each pass stores the current term and then triples it, so N = 4 gives [1, 3, 9, 27].
    for(var i=1; i<=N; ++i){
        arrr.Add(QQ);
        QQ = gg(QQ);
      };
      pt.Res(arrr);
      pt.SetTestCount(9);
    }
    /// <summary>
    /// Returns three times its argument in int arithmetic and produces each next term of TaskE04's
    /// list.
    /// </summary>
    public static int gg(int a) { int Q = a;
      return 3 * Q;
    }
  
    public static void TaskE05()
    {
      pt.NewTask(28, "Геометрическая прогрессия",
        "Find the sum of all integers from the list that are multiples of 2. Some data is stored in the array with indices from 1 to n. Write a program that finds the sum of all integers from this array that are divisible by 2, and outputs this sum or the message 'Not found'." + (char)13
       + "Входные данные:" + (char)13
       + "The input of the program receives two positive integers n and m (1 ≤ m n ≤ 20)." + (char)13   
       + "The input program receives a sequence of integers whose length does not exceed n " + (char)13           
       + "Выходные данные:" + (char)13 
       + "и выводит сумму значений, входящих в исходную последовательность и устранивших левую границу последовательности на m от её начального положения. " + (char)13);
      
      // The count is drawn with Random(4,9) here, against Random(4,10) in TaskE04.
      int N=xPT4MakerNetX.xPT4MakerNetX.Random(4,9);
      // Unlike TaskE04 and TaskE06, this task reports N itself rather than a value derived from
      // it.
      pt.Data("N = ",N);
      List<int> arg=new List<int>(){};

      int QQ = 1;
      // Each step multiplies by 4 through gh, so N = 5 yields [1, 4, 16, 64, 256].
      for(var i=1; i<=N; ++i){
        arg.Add(QQ);
        QQ = gh(QQ);
      };
      pt.Res(arg);
      pt.SetTestCount(9);
    }
    /// <summary>
    /// Returns four times its argument in int arithmetic.
    /// </summary>
    public static int gh(int a) { int Q = a;
      return 4 * Q;
    }
    
      public static void TaskE06()
    {
      pt.NewTask(28, "Геометрическая прогрессия",
        "It is known that in the tree heights of square where height of the neighbors is 1 meter higher older one is 25 meters. Of the two neighbors there is another thing: "+(char)13 
        +"there is no better than 3 heights."+(char)13
        +"Please write Pascal code to find the height of all older neighbors. "+(char)13
        +"The smallest amount of input data is at least two pieces of input data. "+(char)13
        +"How many worksheets are added? " + (char)13
        + (char)13   
        +"Output Data:" + (char)13
        +"Haughty heights for  show the value of the sixth term of 11albest 8."+(char)13);
        
        int N=xPT4MakerNetX.xPT4MakerNetX.Random(4,9);
        // M is built the same way as in TaskE04, with base 4f instead of 3f.
        pt.Data("M = ",                 
        Random(PABCSystem.PABCSystem.Round(PABCSystem_implementation______.PABCSystem_implementation______.exp(4f,(N-1))+1),
               PABCSystem.PABCSystem.Round(PABCSystem_implementation______.PABCSystem_implementation______.exp(4f,(N))))); //округление
    
    List<int> args=new List<int>(){};
    int QQ = 1;
    // gi also multiplies by 4, so this list equals TaskE05's for the same N; for example, N = 4
    // gives [1, 4, 16, 64].
    for(var i=1; i<=N; ++i){
        args.Add(QQ);
        QQ = gi(QQ);
      };
      pt.Res(args);
      pt.SetTestCount(9);
    }
    public static int gi(int a) { int Q = a;
      return 4 * Q;
    }
  }
}
