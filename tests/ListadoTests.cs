/// <summary>
/// Runs 003_part and checks that the multiples of 7 up to 98 are printed twice on one tab-separated
/// line, then listed under Impar and Par.
/// </summary>
public class ListadoTests
{
    [Fact]
    public void P1_MultiplosDeSieteAgrupados()
    {
        using var programa = new Proceso("003_part");
        Assert.Equal(0, programa.Fin());

        string multiplos = "\t7\t14\t21\t28\t35\t42\t49\t56\t63\t70\t77\t84\t91\t98";
        Assert.Equal(new[]
        {
            multiplos, multiplos,
            "Impar", "\t7", "\t21", "\t35", "\t49", "\t63", "\t77", "\t91", "",
            "Par", "\t14", "\t28", "\t42", "\t56", "\t70", "\t84", "\t98", "",
        }, programa.Lineas);
    }
}
