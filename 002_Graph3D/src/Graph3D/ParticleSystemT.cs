/*
 * Wraps a HelixToolkit particle emitter as a scene object, with a texture name, serialization
 * support and one property per emitter setting. The constructor builds the Helix ParticleSystem
 * with fixed defaults and hands it to the base as the object's model; Model() casts that stored
 * model back to the Helix type. Each getter reads the Helix value inside a lambda passed to
 * GraphWPFBase.InvokeReal, or to Inv for Vector3D values. Each setter wraps the new value in a
 * setter object owned by this instance and passes that object's Apply method to Graph3D.Invoke.
 * The texture name is kept separately in texturName, and that field is what gets serialized and
 * copied.
 */
using System;
using System.Collections.Concurrent;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using System.Windows.Threading;
using HelixToolkit.Wpf;

using GraphWPFBase;

using InstanceType = System.Int32;
using _ObjectArray = System.Array;

namespace Graph3D
{
	[Serializable]
	[System.Reflection.DefaultMember("Items")] 
	public class ParticleSystemT : ObjectWithChildren3D, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Relative path of the texture image. It is the only emitter setting that GetObjectData
		/// writes and CreateObject passes on.
		/// </summary>
		internal string texturName;
		
        /// <summary>
        /// Replaces a null texture name with an empty string. The deserializing constructor calls
        /// it after reading the name, so a missing entry ends up empty rather than null.
        /// </summary>
        public void InitializeTexture(){
            if (string.IsNullOrEmpty(texturName)) texturName = ""; 
        }
		
		/// <summary>
		/// Stores the name taken from the setter object in texturName at once; the change to the
		/// emitter itself goes through Graph3D.Invoke with the setter's Apply.
		/// </summary>
		internal void SetTN(string name)
        {
            TextureNameSetter c = new TextureNameSetter(name);
            c.Owner=this;
            texturName = c.name;
            Graph3D.Invoke(c.Apply);
        }
        
        
        /// <summary>
        /// Builds a new emitter at the same position with the same texture name. No other settings
        /// are copied, so the new instance starts with the constructor defaults.
        /// </summary>
        protected internal override Object3D CreateObject()
		{
			var _self = this;
			Object3D res = new ParticleSystemT(_self.X, _self.Y, _self.Z, texturName);
			return res;
		}
        
        
        
        /// <summary>
        /// LifeTime defaults to 5 in the constructor. Like every getter here, the Helix property is
        /// read inside the lambda, at whatever point InvokeReal runs it, and the result is returned
        /// to the caller.
        /// </summary>
        internal double GetLifeTime()
        {
            double result = GraphWPFBase.GraphWPFBase.InvokeReal(() => { var _self = this; var res = _self.Model().LifeTime; return res; });
            return result;
        }
        /// <summary>
        /// Like every setter here, the value is captured in a new setter object whose Owner is this
        /// instance, and only its Apply method goes to Graph3D.Invoke, so the emitter changes when
        /// that call runs Apply.
        /// </summary>
        internal void SetLifeTime(double value)
        {
            LifeTimeSetter _cnvar = new LifeTimeSetter(value);
            _cnvar.Owner=this;
            Graph3D.Invoke(_cnvar.Apply);
        }
        
        /// <summary>
        /// FadeOutTime starts at 0 in the constructor.
        /// </summary>
        internal double GetFadeOutTime()
        {
            double result = GraphWPFBase.GraphWPFBase.InvokeReal(() => { var _self = this; var res = _self.Model().FadeOutTime; return res; });
            return result;
        }
        internal void SetFadeOutTime(double value)
        {
            FadeOutTimeSetter _cnvar = new FadeOutTimeSetter(value);
            _cnvar.Owner=this;
            Graph3D.Invoke(_cnvar.Apply);
        }
        
        
        /// <summary>
        /// VelocityDamping starts at 0.999 in the constructor.
        /// </summary>
        internal double GetVelocityDamping()
        {
            double result = GraphWPFBase.GraphWPFBase.InvokeReal(() => { var _self = this; var res = _self.Model().VelocityDamping; return res; });
            return result;
        }
        internal void SetVelocityDamping(double value)
        {
            VelocityDampingSetter _cnvar = new VelocityDampingSetter(value);
            _cnvar.Owner=this;
            Graph3D.Invoke(_cnvar.Apply);
        }
        
        /// <summary>
        /// AngularVelocity starts at 10 in the constructor.
        /// </summary>
        internal double GetAngularVelocity()
        {
            double result = GraphWPFBase.GraphWPFBase.InvokeReal(() => { var _self = this; var res = _self.Model().AngularVelocity; return res; });
            return result;
        }
        internal void SetAngularVelocity(double value)
        {
            AngularVelocitySetter _cnvar = new AngularVelocitySetter(value);
            _cnvar.Owner=this;
            Graph3D.Invoke(_cnvar.Apply);
        }
        
        /// <summary>
        /// SizeRate starts at 1 in the constructor.
        /// </summary>
        internal double GetSizeRate()
        {
            double result = GraphWPFBase.GraphWPFBase.InvokeReal(() => { var _self = this; var res = _self.Model().SizeRate; return res; });
            return result;
        }
        internal void SetSizeRate(double value)
        {
            SizeRateSetter _cnvar = new SizeRateSetter(value);
            _cnvar.Owner=this;
            Graph3D.Invoke(_cnvar.Apply);
        }
        
        /// <summary>
        /// Vector3D results go through Inv, while the double-valued getters use InvokeReal. The
        /// default direction is (3,0,-1).
        /// </summary>
        internal Vector3D GetAccelerationDirection()
        {
            Vector3D result = GraphWPFBase.GraphWPFBase.Inv(() => { var _self = this; var res = _self.Model().AccelerationDirection; return res; });
            return result;
        }
        internal void SetAccelerationDirection(Vector3D value)
        {
            AccelerationDirectionSetter _cnvar = new AccelerationDirectionSetter(value);
            _cnvar.Owner=this;
            Graph3D.Invoke(_cnvar.Apply);
        }
        
        /// <summary>
        /// Acceleration starts at 4 in the constructor.
        /// </summary>
        internal double GetAcceleration()
        {
            double result = GraphWPFBase.GraphWPFBase.InvokeReal(() => { var _self = this; var res = _self.Model().Acceleration; return res; });
            return result;
        }
        internal void SetAcceleration(double value)
        {
            AccelerationSetter _cnvar = new AccelerationSetter(value);
            _cnvar.Owner=this;
            Graph3D.Invoke(_cnvar.Apply);
        }
        
        /// <summary>
        /// AccelerationSpreading starts at 10, which the constructor's comment gives as degrees.
        /// </summary>
        internal double GetAccelerationSpreading()
        {
            double result = GraphWPFBase.GraphWPFBase.InvokeReal(() => { var _self = this; var res = _self.Model().AccelerationSpreading; return res; });
            return result;
        }
        internal void SetAccelerationSpreading(double value)
        {
            AccelerationSpreadingSetter _cnvar = new AccelerationSpreadingSetter(value);
            _cnvar.Owner=this;
            Graph3D.Invoke(_cnvar.Apply);
        }
        
        /// <summary>
        /// EmitRate starts at 100, which the constructor's comment gives as particles per second.
        /// </summary>
        internal double GetEmitRate()
        {
            double result = GraphWPFBase.GraphWPFBase.InvokeReal(() => { var _self = this; var res = _self.Model().EmitRate; return res; });
            return result;
        }
        internal void SetEmitRate(double value)
        {
            EmitRateSetter _cnvar = new EmitRateSetter(value);
            _cnvar.Owner=this;
            Graph3D.Invoke(_cnvar.Apply);
        }
        
        /// <summary>
        /// StartRadius starts at 0 units.
        /// </summary>
        internal double GetStartRadius()
        {
            double result = GraphWPFBase.GraphWPFBase.InvokeReal(() => { var _self = this; var res = _self.Model().StartRadius; return res; });
            return result;
        }
        internal void SetStartRadius(double value)
        {
            StartRadiusSetter _cnvar = new StartRadiusSetter(value);
            _cnvar.Owner=this;
            Graph3D.Invoke(_cnvar.Apply);
        }
        
        /// <summary>
        /// StartSize starts at 0.5 units.
        /// </summary>
        internal double GetStartSize()
        {
            double result = GraphWPFBase.GraphWPFBase.InvokeReal(() => { var _self = this; var res = _self.Model().StartSize; return res; });
            return result;
        }
        internal void SetStartSize(double value)
        {
            StartSizeSetter _cnvar = new StartSizeSetter(value);
            _cnvar.Owner=this;
            Graph3D.Invoke(_cnvar.Apply);
        }
        
        /// <summary>
        /// Read through Inv like the other vector getter. The default is (0,0,1), straight up the Z
        /// axis.
        /// </summary>
        internal Vector3D GetStartDirection()
        {
            Vector3D result = GraphWPFBase.GraphWPFBase.Inv(() => { var _self = this; var res = _self.Model().StartDirection; return res; });
            return result;
        }
        internal void SetStartDirection(Vector3D value)
        {
            StartDirectionSetter _cnvar = new StartDirectionSetter(value);
            _cnvar.Owner=this;
            Graph3D.Invoke(_cnvar.Apply);
        }
        
        /// <summary>
        /// StartSpreading starts at 10 degrees.
        /// </summary>
        internal double GetStartSpreading()
        {
            double result = GraphWPFBase.GraphWPFBase.InvokeReal(() => { var _self = this; var res = _self.Model().StartSpreading; return res; });
            return result;
        }
        internal void SetStartSpreading(double value)
        {
            StartSpreadingSetter _cnvar = new StartSpreadingSetter(value);
            _cnvar.Owner=this;
            Graph3D.Invoke(_cnvar.Apply);
        }
        
        /// <summary>
        /// StartVelocity starts at 4, which the constructor's comment gives as metres per second.
        /// </summary>
        internal double GetStartVelocity()
        {
            double result = GraphWPFBase.GraphWPFBase.InvokeReal(() => { var _self = this; var res = _self.Model().StartVelocity; return res; });
            return result;
        }
        internal void SetStartVelocity(double value)
        {
            StartVelocitySetter _cnvar = new StartVelocitySetter(value);
            _cnvar.Owner=this;
            Graph3D.Invoke(_cnvar.Apply);
        }
        
        /// <summary>
        /// StartVelocityRandomness starts at 2, which the constructor's comment gives as metres per
        /// second.
        /// </summary>
        internal double GetStartVelocityRandomness()
        {
            double result = GraphWPFBase.GraphWPFBase.InvokeReal(() => { var _self = this; var res = _self.Model().StartVelocityRandomness; return res; });
            return result;
        }
        internal void SetStartVelocityRandomness(double value)
        {
            StartVelocityRandomnessSetter _cnvar = new StartVelocityRandomnessSetter(value);
            _cnvar.Owner=this;
            Graph3D.Invoke(_cnvar.Apply);
        }
		
		/// <summary>
		/// Uses an as-cast, so it returns null when the stored model is unset or is not a
		/// HelixToolkit ParticleSystem.
		/// </summary>
		public HelixToolkit.Wpf.ParticleSystem Model()
		{
			var res = model as HelixToolkit.Wpf.ParticleSystem;
			return res;
		}
	
	
		
		// Конструктор с координатами и текстурой 
		public ParticleSystemT(double x, double y, double z, string textureName) 
		{
            var _self = this; // Копия ссылки на текущий объект для анонимных методов 
            InitializeTexture(); // Вызов конструктора класса без имени или инициализации локальных переменных 
            texturName = textureName;
            // The texture brush is built once here, from texturName as a relative URI. Later
            // changes to TextureFileName do not rebuild it.
            HelixToolkit.Wpf.ParticleSystem ps2 = new HelixToolkit.Wpf.ParticleSystem() { 
                    Texture = new ImageBrush(new BitmapImage(new Uri(texturName, UriKind.Relative))),
                    LifeTime = 5,
                    FadeOutTime = 0,
                    VelocityDamping = 0.999,
                    AngularVelocity = 10,
                    SizeRate = 1,
                    AccelerationDirection = Graph3D.V3D(3,0,-1),
                    Acceleration = 4,
                    AccelerationSpreading = 10,	// 10 deg
                    EmitRate = 100,  // 100 Particles / s
                    StartRadius = 0, // 0 units
                    StartSize = 0.5, // 0.5 units
                    StartDirection = Graph3D.V3D(0, 0, 1),
                    StartSpreading = 10, // 10 deg
                    StartVelocity = 4, // 4 m/s
                    StartVelocityRandomness = 2, // 2 m/s
                }; 
                // The position is set on the emitter itself and is also passed to the base
                // together with the model.
                ps2.Position = new Point3D(x,y,z);
       	        _self.CreateBase0( ps2,x,y,z);
        }
		
		/// <summary>
		/// Write-only: there is no getter here, and the stored name is read through
		/// TextureFileName.
		/// </summary>
		public string TextureName 
		{ 
            set 
            { 
                var _self = this; 
                _self.SetTN(value); 
            } 
        }
        /// <summary>
        /// Every property from here to StartVelocityRandomness forwards to its Get and Set pair
        /// above, so reads and writes take the same invoke routes.
        /// </summary>
        public double LifeTime 
        { 
            get 
            { 
                var _self = this; 
                return _self.GetLifeTime(); 
            } 
            set 
            { 
                var _self = this; 
                _self.SetLifeTime(value); 
            } 
        }
        public double FadeOutTime 
        { 
            get 
            { 
                var _self = this; 
                return _self.GetFadeOutTime(); 
            } 
            set 
            { 
                var _self = this; 
                _self.SetFadeOutTime(value); 
            } 
        }
        public double VelocityDamping 
        { 
            get 
            { 
                var _self = this; 
                return _self.GetVelocityDamping(); 
            } 
            set 
            { 
                var _self = this; 
                _self.SetVelocityDamping(value); 
            } 
        }
        public double AngularVelocity 
        { 
            get 
            { 
                var _self = this; 
                return _self.GetAngularVelocity(); 
            } 
            set 
            { 
                var _self = this; 
                _self.SetAngularVelocity(value); 
            } 
        }
        public double SizeRate 
        { 
            get 
            { 
                var _self = this; 
                return _self.GetSizeRate(); 
            } 
            set 
            { 
                var _self = this; 
                _self.SetSizeRate(value); 
            } 
        }
        public Vector3D AccelerationDirection 
        { 
            get 
            { 
                var _self = this; 
                return _self.GetAccelerationDirection(); 
            } 
            set 
            { 
                var _self = this; 
                _self.SetAccelerationDirection(value); 
            } 
        }
        public double Acceleration 
        { 
            get 
            { 
                var _self = this; 
                return _self.GetAcceleration(); 
            } 
            set 
            { 
                var _self = this; 
                _self.SetAcceleration(value); 
            } 
        }
        public double AccelerationSpreading 
        { 
            get 
            { 
                var _self = this; 
                return _self.GetAccelerationSpreading(); 
            } 
            set 
            { 
                var _self = this; 
                _self.SetAccelerationSpreading(value); 
            } 
        }
        public double EmitRate 
        { 
            get 
            { 
                var _self = this; 
                return _self.GetEmitRate(); 
            } 
            set 
            { 
                var _self = this; 
                _self.SetEmitRate(value); 
            } 
        }
        public double StartRadius 
        { 
            get 
            { 
                var _self = this; 
                return _self.GetStartRadius(); 
            } 
            set 
            { 
                var _self = this; 
                _self.SetStartRadius(value); 
            } 
        }
        public double StartSize 
        { 
            get 
            { 
                var _self = this; 
                return _self.GetStartSize(); 
            } 
            set 
            { 
                var _self = this; 
                _self.SetStartSize(value); 
            } 
        }
        public Vector3D StartDirection 
        { 
            get 
            { 
                var _self = this; 
                return _self.GetStartDirection(); 
            } 
            set 
            { 
                var _self = this; 
                _self.SetStartDirection(value); 
            } 
        }
        public double StartSpreading 
        { 
            get 
            { 
                var _self = this; 
                return _self.GetStartSpreading(); 
            } 
            set 
            { 
                var _self = this; 
                _self.SetStartSpreading(value); 
            } 
        }
        public double StartVelocity 
        { 
            get 
            { 
                var _self = this; 
                return _self.GetStartVelocity(); 
            } 
            set 
            { 
                var _self = this; 
                _self.SetStartVelocity(value); 
            } 
        }
        public double StartVelocityRandomness 
        { 
            get 
            { 
                var _self = this; 
                return _self.GetStartVelocityRandomness(); 
            } 
            set 
            { 
                var _self = this; 
                _self.SetStartVelocityRandomness(value); 
            } 
        }
        /// <summary>
        /// Hides the base Clone and casts its result; the cast yields null if the base returns an
        /// object of another type.
        /// </summary>
        public new ParticleSystemT Clone()
        {
            var _self = this;
            var res = base.Clone() as ParticleSystemT;
            return res;
        }
        
        /// <summary>
        /// Returns a bare Helix emitter with the library's own defaults and no texture. The public
        /// constructor, by contrast, sets the texture and every default explicitly.
        /// </summary>
        public override System.Windows.Media.Media3D.Visual3D CreateModel()
        {
            var res = new HelixToolkit.Wpf.ParticleSystem();
            
            return res;
        }
        
        // Object3D - сериализация
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
        { 
            // Writes the base data first, then the texture name under the TextureName key that the
            // deserializing constructor reads.
            base.GetObjectData(info, context); 
            info.AddValue("TextureName", texturName);
        }
        
        // Конструктор Object3D - десериализация
        public ParticleSystemT(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) 
        { 
            // A stream without a TextureName entry throws SerializationException, which is caught
            // so the object still loads. texturName then stays null until InitializeTexture below
            // turns it into an empty string.
            try { texturName = info.GetString("TextureName"); } catch (System.Runtime.Serialization.SerializationException) { }
            InitializeTexture(); // Вызов конструктора класса без имени или инициализации локальных переменных; 
        }
        
        /// <summary>
        /// Only normalizes the texture name; unlike the public constructor, it builds no emitter.
        /// </summary>
        protected internal ParticleSystemT() 
        {
            InitializeTexture(); // Вызов конструктора класса без имени или инициализации локальных переменных; 
        }
		
		/// <summary>
		/// Reads and writes the field directly. Setting it changes what is serialized and copied,
		/// but not the emitter's current texture; the TextureName setter, by contrast, also goes
		/// through Graph3D.Invoke.
		/// </summary>
		public string TextureFileName
		{
			get
			{
				return texturName;
			}
			set
			{
				texturName = value;
			}
		}
		
	}
}
