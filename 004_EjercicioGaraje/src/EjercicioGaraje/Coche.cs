/*
 * A car holding its brand, paint colour and last maintenance time, which Garaje reads and updates.
 */
using System;

namespace EjercicioGaraje
{
    public class Coche : Vehiculo
    {
        public string Marca { get; set; }
        public Color Color { get; set; }
        public DateTime FechaMantenimiento { get; set; }
    }
}
