/*
 * Abstract base of Coche and Camion that holds the repair flag set by Garage.Reparar.
 */
namespace EjercicioGaraje
{
    public abstract class Vehiculo
    {
        public bool Repara { get; set; }
    }
}
