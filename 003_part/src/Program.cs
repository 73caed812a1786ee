/*
 * Prints the multiples of 7 from 1 to 100 twice, each time on one tab-separated line, then groups
 * them by parity and prints each group's label above its numbers.
 */
using System.Linq;
class Program{
   static void Main(string[] args){
      Mostrar(args);
   }
   static void Mostrar(string[] args){
      var q=Enumerable.Range(1,100);
      var r=q.Where(e=>e%7==0);
      var s=q.Where(e=>e%7==0);
      foreach(var e in r)
         System.Console.Write("\t"+e);
      System.Console.WriteLine();
      foreach(var e in s)
         System.Console.Write("\t"+e);
      System.Console.WriteLine();
      // Groups come out in order of first key seen, so 7 (remainder 1) puts "Impar" before "Par",
      // which starts at 14.
      var t=r.GroupBy(e=>e%2).Select(g=>new{Nombre=g.Key==0?"Par":"Impar",
                                            Numeros=g.ToList()});
      foreach(var e in t){
         System.Console.WriteLine(e.Nombre);
         foreach(var x in e.Numeros)
            System.Console.WriteLine("\t"+x);
         System.Console.WriteLine();
      }
}
}
