/*
 * Tests the Garaje library in-process, covering repair flags, maintenance stamped in local time,
 * and repainting that changes both color and date. It also runs 004_EjercicioGaraje as a process
 * and checks its exact printed lines.
 */
using EjercicioGaraje;

public class GarajeTests
{
    [Fact]
    public void G1_ReparaCocheYCamion()
    {
        Garaje garaje = new Garaje();
        Coche coche = new Coche { Marca = "Peugeot" };
        Camion camion = new Camion();

        garaje.Reparar(coche);
        garaje.Reparar(camion);

        Assert.True(coche.Repara);
        Assert.True(camion.Repara);
    }

    [Fact]
    public void G2_MantenimientoConLaHoraLocal()
    {
        Coche coche = new Coche();
        // Reading the clock before and after the call bounds the stamp, and InRange accepts equal
        // values at both ends.
        DateTime antes = DateTime.Now;

        new Garaje().HacerMantenimiento(coche);

        Assert.Equal(DateTimeKind.Local, coche.FechaMantenimiento.Kind);
        Assert.InRange(coche.FechaMantenimiento, antes, DateTime.Now);
    }

    [Fact]
    public void G3_RepintarCambiaElColorYLaFecha()
    {
        Coche coche = new Coche();
        // A new Coche starts Verde, so the change to Rojo is observable.
        Assert.Equal(Color.Verde, coche.Color);
        DateTime antes = DateTime.Now;

        new Garaje().Repintar(coche, Color.Rojo);

        Assert.Equal(Color.Rojo, coche.Color);
        Assert.InRange(coche.FechaMantenimiento, antes, DateTime.Now);
    }

    [Fact]
    public void E1_SegundaVersionMuestraCadaPaso()
    {
        // With no folder given, the program runs in the test output directory; it receives no
        // input.
        using var programa = new Proceso("004_EjercicioGaraje");
        Assert.Equal(0, programa.Fin());

        Assert.Equal(new[]
        {
            "Reparación de un vehículo",
            "Reparación de un vehículo",
            "Realización del mantenimiento del coche de marca Ferrari",
            "Cambio del color del coche. Color original = Azul. Nuevo color = Verde",
        }, programa.Lineas);
    }
}
