/*
 * Runs a cloth simulation as a 3D scene object. The constructor builds a ClothInternal and wraps
 * its mesh and material in a visual. It then starts a background task that loops IntegrationWorker
 * and subscribes DrawFrame to the scene's per-frame event. The worker advances the cloth with
 * cloth.Update using measured wall-clock steps, while DrawFrame calls cloth.Transfer from the
 * frame event, so two threads use the same cloth object. Stop and Start pause and resume the
 * worker through isStopped, pauseEvent and the stopwatch, Destroy ends the loop, and the physics
 * properties read and write straight through to the cloth.
 */
using System;
using System.Diagnostics;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using System.Windows.Threading;

using GraphWPFBase;

using InstanceType = System.Int32;
using _ObjectArray = System.Array;

namespace Graph3D
{
	[Serializable]
	[System.Reflection.DefaultMember("Items")] 
	public class ClothSystemT : ObjectWithMaterial3D, System.Runtime.Serialization.ISerializable
	{
		internal string texturName;
		internal ClothInternal cloth;
		internal Stopwatch watch;
		/// <summary>
		/// Checked by the worker at the top of each pass; when true, the worker blocks on
		/// pauseEvent.
		/// </summary>
		internal bool isStopped;
		/// <summary>
		/// Volatile because the worker thread polls it as its loop condition while Destroy sets it
		/// from another thread.
		/// </summary>
		internal volatile bool isDestroyed;
		/// <summary>
		/// Created unsignalled, but the worker waits on it only while isStopped is true, so a new
		/// object simulates at once.
		/// </summary>
		internal System.Threading.ManualResetEvent pauseEvent;
		
		/// <summary>
		/// Turns a null texture name into an empty one and sets up the pause state; both
		/// constructors call it first.
		/// </summary>
		public void InitializeState(){
			if (string.IsNullOrEmpty(texturName)) texturName = ""; 
			isStopped = false;
            pauseEvent = new System.Threading.ManualResetEvent(false);
		}
		
		
		/// <summary>
		/// Handler for Graph3D.OnDrawFrame. The dt argument is not used, because simulation steps
		/// are timed by the worker's own stopwatch.
		/// </summary>
		public void DrawFrame(double dt)
        {
            cloth.Transfer();
        }
		
		public void SetWS(double value)
		{
		    cloth.WindSpeed = value;
		}
		
		public void SetWD(double value)
		{
		    cloth.WindDirection = value;
		}
		
		/// <summary>
		/// Gravity is stored as a vector pointing down the Z axis and GetGravity negates Z back, so
		/// setting 9.81 stores (0,0,-9.81) and reads back as 9.81.
		/// </summary>
		public void SetG(double value)
		{
		    cloth.Gravity = Graph3D.V3D(0,0,-value);
		}
		
		public void SetD(double value)
		{
		    cloth.Damping = value;
		}
		
		public void SetM(double value)
		{
		    cloth.Mass = value;
		}
		
		/// <summary>
		/// The iteration count lives on the cloth's integrator, not on the cloth itself.
		/// </summary>
		public void SetIt(int value)
		{
		    cloth.integrator.Iterations = value;
		}
		
		
		internal double GetWindSpeed()
        {
            double result = cloth.WindSpeed;
			return result;
        }
		internal double GetWindDirection()
        {
            double result = cloth.WindDirection;
			return result;
        }
		internal double GetGravity()
        {
            double result = -cloth.Gravity.Z;
			return result;
        }
		internal double GetDamping()
        {
            double result = cloth.Damping;
			return result;
        }
		internal double GetMass()
        {
            double result = cloth.Mass;
			return result;
        }
		internal int GetIterations()
        {
            int result = cloth.integrator.Iterations;
			return result;
        }
		
		
		public double WindSpeed
        {
            get
            {
                var _self = this;
                return _self.GetWindSpeed();
            }
            set
            {
                var _self = this;
                _self.SetWS(value);
            }
        }
        public double WindDirection
        {
            get
            {
                var _self = this;
                return _self.GetWindDirection();
            }
            set
            {
                var _self = this;
                _self.SetWD(value);
            }
        }
        public double Gravity
        {
            get
            {
                var _self = this;
                return _self.GetGravity();
            }
            set
            {
                var _self = this;
                _self.SetG(value);
            }
        }
        public double Damping
        {
            get
            {
                var _self = this;
                return _self.GetDamping();
            }
            set
            {
                var _self = this;
                _self.SetD(value);
            }
        }
        public double Mass
        {
            get
            {
                var _self = this;
                return _self.GetMass();
            }
            set
            {
                var _self = this;
                _self.SetM(value);
            }
        }
        public int Iterations
        {
            get
            {
                var _self = this;
                return _self.GetIterations();
            }
            set
            {
                var _self = this;
                _self.SetIt(value);
            }
        }
    
    
        // Конструктор с координатами и текстурой 
        public ClothSystemT(double x, double y, double z, double Height, double Length, double PoleHeight, string textureName) 
        {
            var _self = this; // Копия ссылки на текущий объект для анонимных методов 
            InitializeState(); // Вызов конструктора класса без имени или инициализации локальных переменных 
          
            texturName = textureName;
        
            cloth = new ClothInternal(Height, Length, PoleHeight, texturName);
            cloth.Init();
            
            // The same material is also used as BackMaterial, so the cloth surface is drawn from
            // both sides.
            var gm = new GeometryModel3D(cloth.Mesh, cloth.Material);
		    gm.BackMaterial = cloth.Material;
		    ModelVisual3D m = new ModelVisual3D { Content = gm };
            _self.CreateBase0(m,x,y,z);   
            watch = new Stopwatch();
            watch.Start();
            // The worker runs on a task-pool thread for the object's lifetime; nothing keeps the
            // task, and the loop ends only after Destroy sets isDestroyed.
            Task task = Task.Factory.StartNew(() => IntegrationWorker());
            Graph3D.OnDrawFrame += DrawFrame;
        }
        
        /// <summary>
        /// Resets the event before raising the flag, so once the worker sees isStopped it blocks on
        /// an unsignalled event. Stopping the stopwatch freezes elapsed time during the pause.
        /// </summary>
        public void Stop()
        {
            pauseEvent.Reset();
            isStopped = true;
            watch.Stop();
        }
        
        /// <summary>
        /// Signals the event and clears the flag, then restarts the stopwatch, so the first step
        /// after resuming measures time since Start rather than the paused interval.
        /// </summary>
        public void Start()
        {
            pauseEvent.Set();
            isStopped = false;
            watch.Restart();
        }
        
        internal void IntegrationWorker()
        {
            while (!isDestroyed)
            {
                if (isStopped)
                {
                     // After Start or Destroy wakes it, the loop still runs one Update before it
                     // rechecks isDestroyed.
                     pauseEvent.WaitOne();
                }
                // Seconds since the previous restart. With a Frequency of 10,000,000 ticks per
                // second, 70,000 elapsed ticks give dt = 0.007. The value covers the previous
                // pass's Update time plus the 5 ms sleep.
                var dt = 1.0 * watch.ElapsedTicks / Stopwatch.Frequency;
                watch.Restart();
                
                cloth.Update((double)dt);
                Thread.Sleep(5);
            }
        }
        
        public override void Destroy()
        {
            // The flag is set before the event is signalled, so a paused worker wakes, finishes
            // its pass and then leaves the loop.
            isDestroyed = true;
            pauseEvent.Set();
            Graph3D.OnDrawFrame -= DrawFrame;
            base.Destroy();
        }
        
        /// <summary>
        /// Builds a fresh instance from the position, cloth dimensions and texture name. Wind,
        /// gravity, damping, mass and iteration settings are not passed, so the new cloth starts
        /// from ClothInternal's own values and runs its own worker.
        /// </summary>
        protected internal override Object3D CreateObject()
        {
            return new ClothSystemT(X, Y, Z, cloth.Height, cloth.Length, cloth.PoleHeight, texturName);
        }
	
	
		
		
		/// <summary>
		/// Leaves cloth null and starts no worker; only the texture name and pause state are set.
		/// </summary>
		protected internal ClothSystemT() 
        {
            InitializeState(); // Вызов конструктора класса без имени или инициализации локальных переменных; 
        }
        
        // Object3D - сериализация
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
        { 
            // Only the base object's data is written; no cloth dimensions or physics settings are
            // added.
            base.GetObjectData(info, context); 
        }
		
	}
}
