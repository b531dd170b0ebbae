/*
 * Builds a one-scene editor project in memory and converts it with Macf.LoadFromEProject. It then
 * prints every container of the result with its objects and behaviors. Next it loads the resource
 * named by the first command-line argument and prints its type, length and MD5. Last, it converts
 * the macf back with ToEProject and prints the header and scenes. Describe turns one behavior into
 * the text line used by the import listing.
 */
using System;
using System.Drawing;
using System.Linq;

using GlobalPublic;
using MACFEntity;

namespace Example
{
    /// <summary>
    /// Imports an editor project built in code, reads the resource file named on the command line,
    /// and exports the work back.
    /// </summary>
    public static class Program
    {
        public static void Main( string[] args )
        {
            #region 编辑器工程
            EProject project = new EProject() { WorksName = "Cat walk", Author = "Ann", CreationDate = DateTime.Today, MakeDate = DateTime.Today, PublishDate = DateTime.Today, CurrentCount = 1, TotalCount = 3 };
            project.Resolution.Width = 800;
            project.Resolution.Height = 600;
            // As the tests show, the scene's first container holds this image as a Background
            // object of this size.
            ESence eSence = new ESence() { ImagePath = "bg.png", Size = new Size( 800, 600 ) };
            EMaterial material = new EMaterial() { ImagePath = "cat.png", ZIndex = 1 };
            // A plain key frame gets its own container starting at StartTime, with a move, a
            // resize and a fade that each last Duration.
            material.KeyFrames.Add( new EKeyFrame() { StartTime = 0, Duration = 1000, Opacity = 100, X = 10, Y = 400, Width = 64, Height = 64 } );
            // A tweened frame takes its start position and size from StartTweenFrame. Each tween
            // frame adds actions lasting TimePoint minus this StartTime: 1500−1000=500 ms and
            // 2500−1000=1500 ms.
            EKeyFrame tweened = new EKeyFrame() { StartTime = 1000, Opacity = 60, TweenAnimation = new ETweenAnimation() };
            tweened.TweenAnimation.StartTweenFrame = new ETweenFrame() { TimePoint = 1000, X = 10, Y = 400, Width = 64, Height = 64 };
            tweened.TweenAnimation.TweenFrames.Add( new ETweenFrame() { TimePoint = 1500, X = 300, Y = 380, Width = 96, Height = 96 } );
            tweened.TweenAnimation.TweenFrames.Add( new ETweenFrame() { TimePoint = 2500, X = 700, Y = 400, Width = 64, Height = 64 } );
            material.KeyFrames.Add( tweened );
            // An audio becomes a container of its own at StartTime, with no objects and one
            // AudioBehavior.
            material.Audios.Add( new EAudio() { StartTime = 500, AudioPath = "meow.mp3" } );
            eSence.Materials.Add( material );
            project.Sences.Add( eSence );
            #endregion

            #region 导入
            // Import throws OverflowException if a time falls before the start it is measured
            // from, such as a tween TimePoint under 1000 here.
            Macf macf = Macf.LoadFromEProject( project );
            Console.WriteLine( "Imported \"{0}\", format {1}.{2}, {3}x{4}", macf.OpusName, macf.PrimaryVersion, macf.SecondaryVersion, macf.Resolution.Width, macf.Resolution.Height );
            // Containers come in build order: background, then one per key frame, then one per
            // audio. They are not sorted by StartTime.
            foreach (Sence sence in macf.Sences)
            {
                foreach (Container container in sence.Containers)
                {
                    Console.WriteLine( "  container at {0} ms, loop {1}", container.StartTime, container.LoopCount );
                    foreach (Objects objects in container.Objects)
                    {
                        Console.WriteLine( "    {0} {1} at {2}, size {3}, deep {4}", objects.ObjectsType, objects.Resource.ResourcePath, objects.DefaultLocation, objects.DefaultSize, objects.DefaultDeep );
                    }
                    foreach (Behavior behavior in container.Behaviors)
                    {
                        Console.WriteLine( "    {0}", Describe( behavior ) );
                    }
                }
            }
            #endregion

            #region 资源
            // FirstOrDefault yields a null path when no argument is given rather than throwing.
            Resource resource = new Resource() { ResourcePath = args.FirstOrDefault() };
            // A file that cannot be read leaves ResourceData null, so this branch reports it
            // instead of printing a hash.
            if (resource.ResourceData == null)
            {
                Console.WriteLine( "Resource \"{0}\" cannot be read", resource.ResourcePath );
            }
            else
            {
                // ResourceType comes from the file extension, and ResourceHashData is the MD5 of
                // the file bytes.
                Console.WriteLine( "Resource {0}: {1}, {2} bytes, MD5 {3}", resource.ResourcePath, resource.ResourceType, resource.ResourceLength, Convert.ToHexString( resource.ResourceHashData ) );
            }
            #endregion

            #region 导出
            // Export parses the header dates and page counts from the macf's strings. It takes
            // each scene's image and size from that scene's Background object.
            EProject exported = macf.ToEProject();
            Console.WriteLine( "Exported \"{0}\" by {1}, created {2:d}, page {3} of {4}, {5}x{6}", exported.WorksName, exported.Author, exported.CreationDate, exported.CurrentCount, exported.TotalCount, exported.Resolution.Width, exported.Resolution.Height );
            foreach (ESence exportedSence in exported.Sences)
            {
                Console.WriteLine( "  scene with background {0}, size {1}", exportedSence.ImagePath, exportedSence.Size );
            }
            #endregion
        }

        /// <summary>
        /// The first case whose type matches wins; a behavior type not listed falls back to its
        /// class name. A move lists all of its points in order.
        /// </summary>
        private static string Describe( Behavior behavior )
        {
            switch (behavior)
            {
                case LocationBehavior location:
                    return "move " + location.MoveType + " " + string.Join( " ", location.MovePoints.Select( p => string.Format( "to ({0},{1},{2}) in {3} ms", p.X, p.Y, p.Z, p.MoveTime ) ) );
                case SizeBehavior size:
                    return string.Format( "resize to {0}x{1} in {2} ms", size.Width, size.Height, size.Duration );
                case OpacityBehavior opacity:
                    return string.Format( "fade to {0}% in {1} ms", opacity.Alpha, opacity.Duration );
                case AudioBehavior audio:
                    return "play " + audio.Resource.ResourcePath;
                default:
                    return behavior.GetType().Name;
            }
        }
    }
}
