/*
 * Static game-wide state for 100 level slots: completion, stars, points, current region and level,
 * star thresholds and audio switches. initPrezydent loads the save file if it exists; otherwise it
 * zeroes progress and audio flags and writes a new save.
 */
using System.IO;

public class Prezydent
{
    
    public static float czasstart;
    public static float[] Done = new float[100];
    public static int[] Stars = new int[100];
    public static int[] Punkty = new int[100];
    public static int Kraina = 0;
    public static int Poziom = 0;
    public static float Stars1 = 0.51f;
    public static float Stars2 = 0.76f;
    public static float Stars3 = 0.97f;
    public static int testowe = 1;
    public static int devel = 0;
    public static int dopref = 0;
    public static int MusicOff = 0;
    public static int EffectsOff = 0;
    public static int typ_ruchu = 0;
    public static int uruchomiony = 0;

    public static void initPrezydent()
    {
        
        if (File.Exists(SaveLoad.currentFilePath))
        {
            SaveLoad.Load();
        }
        else
        {
            // The loop bound must match the 100-entry arrays.
            for (int i = 0; i < 100; i++)
            {
                Done[i] = 0;
                Stars[i] = 0;
                Punkty[i] = 0;
            }

            Poziom = 0;
            Kraina = 0;
            MusicOff = 0;
            EffectsOff = 0;
            SaveLoad.Save();
        }
    }

}
