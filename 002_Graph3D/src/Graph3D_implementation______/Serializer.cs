/*
 * Writes a scene object to a binary file through ObjectSaver. It also supplies CustomBinder, which
 * the loader uses to resolve each type name in the stream against the assembly containing this
 * code.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using System.Windows.Media.Media3D;

using GraphWPFBase;
using Graph3D;

namespace Graph3D_implementation______
{
	public class CustomBinder : System.Runtime.Serialization.SerializationBinder
    {
        public void Initialize()
        {
        }
        /// <summary>
        /// The assemblyName recorded in the stream is ignored. Graph3D.ClothSystemT, for example,
        /// is looked up as that type name plus the full name of the executing assembly.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type res;
            var A = System.Reflection.Assembly.GetExecutingAssembly();
            var s = typeName + ", " + A.ToString();
            res = Type.GetType(s);
            // A null result would let the formatter bind the type itself, so a type from
            // outside this assembly is refused here.
            if (res == null)
                throw new System.Runtime.Serialization.SerializationException("Type " + typeName + " is not in " + A.GetName().Name);
            return res;
        }
        
        protected internal CustomBinder() { Initialize(); } 
	}
}

namespace Graph3D_implementation______
{
	public class ObjectSaver
	{
		 public string filename; public Object3D obj;
		public void InitializeSaver(){
			if (string.IsNullOrEmpty(filename)) filename = ""; 
		}
		public ObjectSaver(string _filename, Object3D _obj)
		{
			InitializeSaver();
			filename = _filename;
			obj = _obj;
		}
		public void Save()
		{
			// FileMode.Create replaces any existing file, and the finally block closes the stream
			// whether or not Serialize throws.
			FileStream fs = new FileStream(filename, FileMode.Create);
			try
			{
				BinaryFormatter bf = new BinaryFormatter();
				// No binder is set when saving; CustomBinder only affects reading back.
				bf.Serialize(fs, obj);
			}
			finally
			{
				fs.Close();
			}
		}
		protected internal ObjectSaver() { InitializeSaver(); } 
	}
}
