/*
 * Static state shared by the scene scripts: game mode, the pause and game-over flags, menu
 * settings and upgrade levels, and per-run counters for time, ammo, destroyed targets and score.
 */
using UnityEngine;

public class GlobalVars : MonoBehaviour {

	public static int tipoJuego; //1=Fixed 2=Mobile
	public static bool pause = false;
	public static bool compoTerminada = false;
	public static bool gameOver = false;

	//MenuVariables
	public static int moneyActual = 0;
	public static int rankFixed = 0;
	public static int rankMobile = 0;
	public static bool sound = true;
	public static bool vib = true;
	public static int levelTime = 1;
	public static int levelCross = 1;
	public static int levelAmmo = 1;



	//GameVariables
	public static float tiempoActual = 60.0f;
	public static int balasActual = 1;
	/// <summary>
	/// Composition controllers compare this with their object count to decide that a composition is
	/// finished.
	/// </summary>
	public static int numeroObjetivosDestruidos = 0;
	public static int numeroComposicionesCreadas = 0;

	//alternative variables
	public static bool objectivoAlcanzado = false;

	//Score variables and other stuff
	public static int puntuacion = 0;
}
