/*
 * Builds a garage, two cars and a truck, then runs a repair, a maintenance and a repaint in that
 * order.
 */
using EjercicioGaraje;

class Program
{
    static void Main(string[] args)
    {
        Garaje garaje = new Garaje();
        // FechaMantenimiento is not set, so this car keeps the default date and only cocheNuevo
        // gets a maintenance time.
        Coche coche = new Coche
        {
            Marca = "Peugeot",
            Color = Color.Azul,

        };

        Coche cocheNuevo = new Coche
        {
            Marca = "Ferrari",
            Color = Color.Rojo
        };

        Camion camión = new Camion();

        garaje.Reparar(camión);
        garaje.Reparar(coche);
        garaje.HacerMantenimiento(cocheNuevo);
        // The Peugeot changes from blue to green, and the Ferrari stays red.
        garaje.Repintar(coche, Color.Verde);
    }
}
