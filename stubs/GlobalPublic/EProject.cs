// Stand-in for the animation editor's project model (the E-prefixed types), which the editor hands
// to MACFEntity and no registry serves: only the members that MACFEntity uses.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GlobalPublic
{
    /// <summary>
    /// An editor project: its header, output resolution and scenes.
    /// </summary>
    public class EProject
    {
        public string Copyright { get; set; }
        public string Author { get; set; }
        public string Maker { get; set; }
        public string WorksName { get; set; }
        public string WorksDescribe { get; set; }
        public string Keywords { get; set; }
        public string Language { get; set; }
        public string Publisher { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime MakeDate { get; set; }
        public DateTime PublishDate { get; set; }
        public bool IsEncryption { get; set; }
        public decimal CurrentCount { get; set; }
        public decimal TotalCount { get; set; }

        private EResolution resolution = new EResolution();
        public EResolution Resolution { get { return resolution; } }

        private List<ESence> sences = new List<ESence>();
        public List<ESence> Sences { get { return sences; } }
    }

    /// <summary>
    /// The project's output size.
    /// </summary>
    public class EResolution
    {
        public int Width { get; set; }
        public int Height { get; set; }
    }

    /// <summary>
    /// A scene: its background image and the materials on it.
    /// </summary>
    public class ESence
    {
        public string ImagePath { get; set; }
        public Size Size { get; set; }

        private List<EMaterial> materials = new List<EMaterial>();
        public List<EMaterial> Materials { get { return materials; } }
    }

    /// <summary>
    /// An image on a scene, animated by its key frames, with the audios that go with it.
    /// </summary>
    public class EMaterial
    {
        public string ImagePath { get; set; }
        public int ZIndex { get; set; }

        private List<EKeyFrame> keyFrames = new List<EKeyFrame>();
        public List<EKeyFrame> KeyFrames { get { return keyFrames; } }

        private List<EAudio> audios = new List<EAudio>();
        public List<EAudio> Audios { get { return audios; } }
    }

    /// <summary>
    /// Where a material stands and how large it is at a frame.
    /// </summary>
    public abstract class EFrame
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public Point Location { get { return new Point( X, Y ); } }
        public Size Size { get { return new Size( Width, Height ); } }
    }

    /// <summary>
    /// A key frame of a material: where, how large and how opaque it is from StartTime for
    /// Duration milliseconds; a tweened one carries its TweenAnimation.
    /// </summary>
    public class EKeyFrame : EFrame
    {
        public int StartTime { get; set; }
        public int Duration { get; set; }
        public int Opacity { get; set; }
        /// <summary>
        /// Null for a plain key frame.
        /// </summary>
        public ETweenAnimation TweenAnimation { get; set; }
    }

    /// <summary>
    /// A tween: the frame it starts from and the frames it passes through.
    /// </summary>
    public class ETweenAnimation
    {
        public ETweenFrame StartTweenFrame { get; set; }

        private List<ETweenFrame> tweenFrames = new List<ETweenFrame>();
        public List<ETweenFrame> TweenFrames { get { return tweenFrames; } }
    }

    /// <summary>
    /// A point of a tween: where and how large the material is at TimePoint milliseconds.
    /// </summary>
    public class ETweenFrame : EFrame
    {
        public int TimePoint { get; set; }
    }

    /// <summary>
    /// A sound played from StartTime.
    /// </summary>
    public class EAudio
    {
        public int StartTime { get; set; }
        public string AudioPath { get; set; }
    }
}
