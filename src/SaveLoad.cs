/*
 * Writes and reads a SaveData snapshot to a file, by default RDrawScore.sav under Unity's
 * persistent data path. Load returns nothing, because deserializing SaveData fills the static
 * Prezydent fields as a side effect.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using UnityEngine;

public class SaveLoad {

	public static String currentFilePath = Application.persistentDataPath + "/RDrawScore.sav";

	public static void Save() {
		Save(currentFilePath);
	}
	public static void Save(String filePath) {
		SaveData data = new SaveData();
		Stream stream = File.Open(filePath, FileMode.Create);
		BinaryFormatter bf = new BinaryFormatter();
		bf.Binder = new VersionDeserializationBinder();
		
		bf.Serialize(stream, data);
		stream.Close();
	}

	public static void Load() {
		Load(currentFilePath);
	}

	public static void Load(String filePath) {
		// FileMode.Open throws if no save file exists, before the try block is reached.
		Stream stream = File.Open(filePath, FileMode.Open);
		BinaryFormatter bf = new BinaryFormatter();
		bf.Binder = new VersionDeserializationBinder();
		
		try {
			bf.Deserialize(stream);
		} finally {
			stream.Close();
		}
	}
}
