/*
 * Models a garage servicing vehicles: cars hold brand, color and last-maintenance time, which the
 * garage stamps on maintenance or repaint, and any vehicle can be flagged as repaired.
 */
using System;

namespace EjercicioGaraje
{
    public abstract class Vehiculo
    {
        public bool Repara { get; set; }
    }

    public class Coche : Vehiculo
    {
        public string Marca { get; set; }
        public Color Color { get; set; }
        public DateTime FechaMantenimiento { get; set; }

        public Coche() : base()
        {
        }
    }

    public class Camion : Vehiculo
    {
        public Camion() : base()
        {
        }
    }

    public enum Color
    {
        Verde,
        Azul,
        Rojo
    }

    public class Garaje
    {
        public void HacerMantenimiento(Coche coche)
        {
            coche.FechaMantenimiento = DateTime.Now;
        }

        public void Repintar(Coche coche, Color nuevoColor)
        {
            coche.Color = nuevoColor;

            // Repainting also counts as maintenance, so it refreshes the local-time stamp.
            coche.FechaMantenimiento = DateTime.Now;
        }

        /// <summary>
        /// Accepts the base type, so trucks can be repaired too.
        /// </summary>
        public void Reparar(Vehiculo vehiculo)
        {
            vehiculo.Repara = true;
        }
    }
}
