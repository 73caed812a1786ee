/*
 * The three paint colours a Coche can have, which Garaje.Repintar assigns.
 */
namespace EjercicioGaraje
{
    public enum Color
    {
        Verde,
        Azul,
        Rojo
    }
}
