/*
 * A kind of vehicle that adds no members to those it inherits from Vehiculo.
 */
namespace EjercicioGaraje
{
    public class Camion : Vehiculo
    {
    }
}
