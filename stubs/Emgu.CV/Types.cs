// Stand-in for the Emgu.CV image library: the small types, and the objects that CvInvoke reaches
// through their Ptr (a handle to the managed object, as the real library hands out native pointers).
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Emgu.CV.CvEnum
{
    public enum INTER { CV_INTER_NN = 0, CV_INTER_LINEAR = 1 }

    /// <summary>DO_CANNY_PRUNING only skips flat regions to save time; detection here looks at every window.</summary>
    public enum HAAR_DETECTION_TYPE { DEFAULT = 0, DO_CANNY_PRUNING = 1 }
}

namespace Emgu.CV.Structure
{
    public interface IColor { }

    public struct Bgr : IColor { }

    public struct MCvAvgComp
    {
        public Rectangle rect;
        public int neighbors;
    }
}

namespace Emgu.CV
{
    public abstract class PtrObject : IDisposable
    {
        GCHandle handle;

        public IntPtr Ptr
        {
            get
            {
                if (!handle.IsAllocated)
                    handle = GCHandle.Alloc(this);
                return GCHandle.ToIntPtr(handle);
            }
        }

        internal static T From<T>(IntPtr ptr) where T : class
        {
            var target = GCHandle.FromIntPtr(ptr).Target as T;
            if (target == null)
                throw new ArgumentException("The pointer does not name a " + typeof(T).Name);
            return target;
        }

        public virtual void Dispose()
        {
            if (handle.IsAllocated)
                handle.Free();
        }
    }

    public class Matrix<TDepth> : PtrObject
    {
        public Matrix(TDepth[] data)
        {
            Data = data;
        }

        public TDepth[] Data { get; private set; }
    }

    public class ConvolutionKernelF : PtrObject
    {
        public ConvolutionKernelF(float[,] kernel, Point center)
        {
            Kernel = kernel;
            Center = center;
        }

        public float[,] Kernel { get; private set; }
        public Point Center { get; private set; }
    }
}
