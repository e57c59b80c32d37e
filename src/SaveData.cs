/*
 * Carries game progress through binary serialization: GetObjectData copies the static Prezydent
 * arrays Done, Stars and Punkty (100 entries each) plus the music and effects flags into named
 * entries, and the deserialization constructor writes them back into those same static fields.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

[Serializable]
public class SaveData : ISerializable {

	public SaveData()
	{}

	public SaveData(SerializationInfo info, StreamingContext ctxt) 
	{
		for (int x = 0; x < 100; x++)
		{
			Prezydent.Done[x] = 0;
			Prezydent.Stars[x] = 0;
			Prezydent.Punkty[x] = 0;
			
			// Keys are the name plus the index padded to three digits, so index 7 reads "Done007";
			// a missing key makes GetValue throw.
			Prezydent.Done[x] = (float)info.GetValue("Done" + x.ToString("000"), typeof(float));
			Prezydent.Stars[x] = (int)info.GetValue("Stars" + x.ToString("000"), typeof(int));
			Prezydent.Punkty[x] = (int)info.GetValue("Punkty" + x.ToString("000"), typeof(int));
		}

		Prezydent.MusicOff = (int)info.GetValue("Muzyka", typeof(int));
		Prezydent.EffectsOff = (int)info.GetValue("Efekty", typeof(int));
	}
	
	public void GetObjectData(SerializationInfo info, StreamingContext ctxt) 
	{
		for (int x = 0; x < 100; x++)
		{
			info.AddValue("Done" + x.ToString("000"), Prezydent.Done[x]);
			info.AddValue("Stars" + x.ToString("000"), Prezydent.Stars[x]);
			info.AddValue("Punkty" + x.ToString("000"), Prezydent.Punkty[x]);
		}
		
		info.AddValue("Muzyka", Prezydent.MusicOff);
		info.AddValue("Efekty", Prezydent.EffectsOff);
	}
}
