/*
 * Reads a scene object back from a file. FileReference holds the path, and ObjectLoader.Load opens
 * it, deserializes it with a BinaryFormatter bound through CustomBinder, and stores the result in
 * res.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using System.Windows.Media.Media3D;

using GraphWPFBase;
using Graph3D;

namespace Graph3D_implementation______
{
	public class FileReference
	{
		public string filename;
		public void InitializeReference(){
			if (string.IsNullOrEmpty(filename)) filename = ""; 
		}
		public FileReference(string _filename)
		{
			InitializeReference();
			filename = _filename;
		}
		protected internal FileReference() { InitializeReference(); } 
	}
	
	public class ObjectLoader
	{
		public FileReference File; public Object3D res;
		public void Initialize(){
		}
		
		public void Load()
		{
			// File must be set before Load is called; FileMode.Open throws if the file does not
			// exist.
			using (FileStream fs = new FileStream(File.filename, FileMode.Open))
			{
				BinaryFormatter bf = new BinaryFormatter();
				bf.Binder = new CustomBinder(); 
				// The as-cast leaves res null when the stored root object is not an Object3D.
				res = bf.Deserialize(fs) as Object3D;
			}
			
		}
		public ObjectLoader() { Initialize(); } 
	}
}
