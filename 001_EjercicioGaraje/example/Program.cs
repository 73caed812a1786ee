using System;
using EjercicioGaraje;

// Ejemplo de uso de la biblioteca 001_EjercicioGaraje: crea el garaje y sus vehículos y muestra el resultado.
class Program
{
    static void Main(string[] args)
    {
        Garaje garaje = new Garaje();
        Coche coche = new Coche { Marca = "Peugeot" };
        Camion camion = new Camion();

        garaje.Reparar(camion);
        Console.WriteLine("Camión reparado: " + camion.Repara);
        garaje.Reparar(coche);
        Console.WriteLine("Coche " + coche.Marca + " reparado: " + coche.Repara);
        garaje.HacerMantenimiento(coche);
        Console.WriteLine("Mantenimiento: " + coche.FechaMantenimiento.ToString("O"));
        Console.WriteLine("Color original: " + coche.Color);
        garaje.Repintar(coche, Color.Rojo);
        Console.WriteLine("Nuevo color: " + coche.Color + ". Mantenimiento: " + coche.FechaMantenimiento.ToString("O"));
    }
}
