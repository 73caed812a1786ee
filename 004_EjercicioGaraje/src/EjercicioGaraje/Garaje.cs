/*
 * Garage operations that each print a console message and then change the state of the vehicle
 * passed in.
 */
using System;
namespace EjercicioGaraje
{
    public class Garaje
    {
        public void HacerMantenimiento(Coche coche)
        {
            Console.WriteLine("Realización del mantenimiento del coche de marca " + coche.Marca);
            // Stores the local current time; until this runs, FechaMantenimiento keeps the
            // DateTime default.
            coche.FechaMantenimiento = DateTime.Now;
        }
        public void Repintar(Coche coche, Color nuevoColor)
        {
            // The message is printed before the assignment, so it can still show the original
            // colour next to the new one.
            Console.WriteLine("Cambio del color del coche. Color original = " + coche.Color.ToString() + ". Nuevo color = " + nuevoColor.ToString());
            coche.Color = nuevoColor;
        }
        public void Reparar(Vehiculo vehiculo)
        {
            Console.WriteLine("Reparación de un vehículo");
            // The parameter is the base type, so both Camion and Coche can be passed here.
            vehiculo.Repara = true;
        }
    }
}
