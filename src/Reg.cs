/// <summary>
/// Game state that every scene reads: language, the two customers' orders and looks, money and
/// the three storages. Storage rows are {owned flag, price}, row i for id i+1; the first item of
/// each is owned from the start.
/// </summary>
public class Reg
{
	public static bool itsEnglish;
	public static bool order, order2;
	public static bool cust1Show, cust2Show;

	// A new player can afford the cheapest locked item of each storage.
	public static int myMoney = 100;
	public static int plusMoney;
	public static int countPlay;

	public static int idCloth = 1, idPola = 1;
	public static int clothOrder1 = 1, clothOrder2 = 1, paternOrder1 = 1, paternOrder2 = 1;
	public static int custDress = 1, custHair = 1, custFace = 1;
	public static int custDress2 = 1, custHair2 = 1, custFace2 = 1;

	public static int[,] clothStorage = { { 1, 0 }, { 0, 50 }, { 0, 100 }, { 0, 150 }, { 0, 200 } };
	public static int[,] polaStorage = { { 1, 0 }, { 0, 30 }, { 0, 60 }, { 0, 90 }, { 0, 120 },
		{ 0, 150 }, { 0, 180 }, { 0, 210 }, { 0, 240 }, { 0, 270 } };
	public static int[,] accStorage = { { 1, 0 }, { 0, 20 }, { 0, 40 }, { 0, 60 }, { 0, 80 },
		{ 0, 100 }, { 0, 120 }, { 0, 140 }, { 0, 160 }, { 0, 180 } };

	// One fabric a row: r, g, b in 0..1.
	public static double[,] colorArr = { { 1, 1, 1 }, { 1, 0.6, 0.7 }, { 0.5, 0.7, 1 }, { 1, 0.9, 0.4 }, { 0.6, 0.9, 0.6 } };

	// Row 0 the dress, rows 1-3 the accessories: sprite id, x, y, scale, z rotation.
	public static float[,] accProperties = new float[4, 5];
}
