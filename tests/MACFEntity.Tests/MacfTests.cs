/*
 * xUnit tests for the MACFEntity conversions and resource loading. MakeProject builds one fixed
 * editor project; its two parameters move the plain key frame's start and the first tween frame's
 * time, so one builder serves both the valid and the throwing cases. The tests check the
 * containers, objects and actions made on import, and the header and scenes given back on export,
 * including string parsing. Resource is tested for type detection by extension and for reading a
 * temporary file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

using GlobalPublic;
using MACFEntity;
using Xunit;

namespace MACFEntity.Tests
{
    public class MacfTests
    {
        /// <summary>
        /// A project with a background, a material holding a plain and a tweened key frame, and an audio.
        /// </summary>
        private static EProject MakeProject( int keyFrameStart, int tweenTime )
        {
            EProject project = new EProject() { WorksName = "Work", CreationDate = new DateTime( 2026, 3, 4 ) };
            project.Resolution.Width = 800;
            project.Resolution.Height = 600;
            ESence sence = new ESence() { ImagePath = "bg.png", Size = new Size( 800, 600 ) };
            EMaterial material = new EMaterial() { ImagePath = "cat.png", ZIndex = 2 };
            // keyFrameStart becomes this frame's container StartTime; a negative value makes the
            // import throw.
            material.KeyFrames.Add( new EKeyFrame() { StartTime = keyFrameStart, Duration = 400, Opacity = 80, X = 10, Y = 20, Width = 30, Height = 40 } );
            EKeyFrame tweened = new EKeyFrame() { StartTime = 1000, Opacity = 50, TweenAnimation = new ETweenAnimation() };
            tweened.TweenAnimation.StartTweenFrame = new ETweenFrame() { TimePoint = 1000, X = 1, Y = 2, Width = 3, Height = 4 };
            // tweenTime is measured against the key frame's start of 1000, so a value below 1000
            // makes the import throw.
            tweened.TweenAnimation.TweenFrames.Add( new ETweenFrame() { TimePoint = tweenTime, X = 5, Y = 6, Width = 7, Height = 8 } );
            tweened.TweenAnimation.TweenFrames.Add( new ETweenFrame() { TimePoint = 2000, X = 9, Y = 10, Width = 11, Height = 12 } );
            material.KeyFrames.Add( tweened );
            material.Audios.Add( new EAudio() { StartTime = 300, AudioPath = "meow.mp3" } );
            sence.Materials.Add( material );
            project.Sences.Add( sence );
            return project;
        }

        [Fact]
        public void LoadFromEProjectTurnsScenesIntoContainers()
        {
            Macf m = Macf.LoadFromEProject( MakeProject( 100, 1500 ) );

            Assert.Equal( "Work", m.OpusName );
            Assert.Equal( new Size( 800, 600 ), m.Resolution );
            Assert.Equal( "1.1", m.PrimaryVersion + "." + m.SecondaryVersion );
            Container[] containers = Assert.Single( m.Sences ).Containers.ToArray();
            // One container each for the background, the plain key frame, the tweened key frame
            // and the audio, in that order. The audio's 300 comes last, after 1000.
            Assert.Equal( new uint[] { 0, 100, 1000, 300 }, containers.Select( c => c.StartTime ) );
            Assert.All( containers, c => Assert.Equal( 1u, c.LoopCount ) );

            Objects background = Assert.Single( containers[0].Objects );
            Assert.Equal( ObjectsType.Background, background.ObjectsType );
            Assert.Equal( "bg.png", background.Resource.ResourcePath );
            Assert.Equal( new Size( 800, 600 ), background.DefaultSize );

            Objects plain = Assert.Single( containers[1].Objects );
            Assert.Equal( ObjectsType.Normal, plain.ObjectsType );
            // Deep comes from the material's ZIndex; location and size come from the key frame
            // itself.
            Assert.Equal( ( 2u, new Point( 10, 20 ), new Size( 30, 40 ), "cat.png" ), ( plain.DefaultDeep, plain.DefaultLocation, plain.DefaultSize, plain.Resource.ResourcePath ) );
            // Every action lasts the key frame's Duration of 400. The move's Z repeats the ZIndex,
            // and the fade uses Opacity.
            Assert.Equal( "10,20,2/400 30x40/400 80/400", Describe( containers[1] ) );

            Objects tweenStart = Assert.Single( containers[2].Objects );
            Assert.Equal( ( new Point( 1, 2 ), new Size( 3, 4 ) ), ( tweenStart.DefaultLocation, tweenStart.DefaultSize ) );
            // Durations count from the key frame's StartTime and not from the previous tween
            // point: 1500−1000=500 and 2000−1000=1000. The fade repeats Opacity 50 at each point.
            Assert.Equal( "5,6,2/500 7x8/500 50/500 9,10,2/1000 11x12/1000 50/1000", Describe( containers[2] ) );

            // The audio's container holds no object, only the play action.
            Assert.Empty( containers[3].Objects );
            Assert.Equal( "meow.mp3", Assert.IsType<AudioBehavior>( Assert.Single( containers[3].Behaviors ) ).Resource.ResourcePath );
        }

        /// <summary>
        /// Each action in order: a move as "X,Y,Z/time", a resize as "WxH/time", a fade as "alpha/time".
        /// </summary>
        private static string Describe( Container container )
        {
            // Assert.Single fails the test if a move carries more than one point, which keeps each
            // move to one text item.
            return string.Join( " ", container.Behaviors.Select( b =>
            {
                switch (b)
                {
                    case LocationBehavior l:
                        LocationBehavior.MovePoint p = Assert.Single( l.MovePoints );
                        return p.X + "," + p.Y + "," + p.Z + "/" + p.MoveTime;
                    case SizeBehavior s: return s.Width + "x" + s.Height + "/" + s.Duration;
                    case OpacityBehavior o: return o.Alpha + "/" + o.Duration;
                    default: return b.GetType().Name;
                }
            } ) );
        }

        [Fact]
        public void LoadFromEProjectThrowsOnTimesBeforeTheirStart()
        {
            // A tween time of 900 lies 100 ms before its key frame's 1000; a start of -1 lies
            // before zero. Both overflow.
            Assert.Throws<OverflowException>( () => Macf.LoadFromEProject( MakeProject( 100, 900 ) ) );
            Assert.Throws<OverflowException>( () => Macf.LoadFromEProject( MakeProject( -1, 1500 ) ) );
        }

        [Fact]
        public void ToEProjectGivesBackHeaderAndScenes()
        {
            Macf m = new Macf() { OpusName = "Work", Creator = "Ann", Encrypt = true, OpusCurrentPage = "3", OpusPageNumber = "12", Resolution = new Size( 1024, 768 ) };
            // The dates are written as short-date strings in the current culture, and the export
            // must parse them back to the same values.
            m.CreateDate = new DateTime( 2026, 3, 4 ).ToShortDateString();
            m.MakeDate = new DateTime( 2026, 5, 6 ).ToShortDateString();
            m.PublishDate = new DateTime( 2026, 7, 8 ).ToShortDateString();
            foreach (string path in new[] { "one.png", "two.jpg" })
            {
                Container container = new Container();
                container.Objects.Add( new Objects() { Resource = new Resource() { ResourcePath = "cat.png" } } );
                // The background object comes second, so export has to pick it by ObjectsType and
                // not by position. Its width is the path length, 7 for both paths.
                container.Objects.Add( new Objects() { ObjectsType = ObjectsType.Background, DefaultSize = new Size( path.Length, 600 ), Resource = new Resource() { ResourcePath = path } } );
                Sence sence = new Sence();
                sence.Containers.Add( container );
                m.Sences.Add( sence );
            }

            EProject project = m.ToEProject();

            // The page strings "3" and "12" come back as decimals 3 and 12.
            Assert.Equal( ( "Work", "Ann", true, 3m, 12m ), ( project.WorksName, project.Author, project.IsEncryption, project.CurrentCount, project.TotalCount ) );
            Assert.Equal( ( new DateTime( 2026, 3, 4 ), new DateTime( 2026, 5, 6 ), new DateTime( 2026, 7, 8 ) ), ( project.CreationDate, project.MakeDate, project.PublishDate ) );
            Assert.Equal( ( 1024, 768 ), ( project.Resolution.Width, project.Resolution.Height ) );
            // Width 7 shows that each scene's size came from its Background object, not from the
            // first object in the container.
            Assert.Equal( new[] { "one.png 7", "two.jpg 7" }, project.Sences.Select( s => s.ImagePath + " " + s.Size.Width ) );

            // A date string that cannot be parsed makes ToEProject throw FormatException.
            m.CreateDate = "not a date";
            Assert.Throws<FormatException>( () => m.ToEProject() );
        }

        [Fact]
        public void ResourceReadsItsFile()
        {
            // The extension match ignores case, so .PNG maps to PNG.
            Assert.Equal( Resource.EnumResourceType.PNG, new Resource() { ResourcePath = "a.PNG" }.ResourceType );
            Assert.Equal( Resource.EnumResourceType.MP3, new Resource() { ResourcePath = "a.mp3" }.ResourceType );
            // .wav maps to WAVE, .mid to MIDI and .jpeg to JPG.
            Assert.Equal( new[] { Resource.EnumResourceType.WAVE, Resource.EnumResourceType.MIDI, Resource.EnumResourceType.JPG }, new[] { "a.wav", "a.mid", "a.jpeg" }.Select( p => new Resource() { ResourcePath = p }.ResourceType ) );
            Assert.Equal( Resource.EnumResourceType.UNKNOW, new Resource() { ResourcePath = "a.txt" }.ResourceType );
            // A resource with no path reports UNKNOW.
            Assert.Equal( Resource.EnumResourceType.UNKNOW, new Resource().ResourceType );

            // A Guid file name avoids clashing with other files in the temp folder.
            string path = Path.Combine( Path.GetTempPath(), Guid.NewGuid() + ".jpg" );
            byte[] bytes = { 1, 2, 3, 250 };
            File.WriteAllBytes( path, bytes );
            try
            {
                Resource resource = new Resource() { ResourcePath = path };
                Assert.Equal( Resource.EnumResourceType.JPG, resource.ResourceType );
                Assert.Equal( bytes, resource.ResourceData );
                Assert.Equal( 4u, resource.ResourceLength );
                // The hash is the MD5 of exactly the bytes written.
                Assert.Equal( MD5.HashData( bytes ), resource.ResourceHashData );
            }
            finally
            {
                // The file is deleted even when an assertion fails.
                File.Delete( path );
            }
            // After the file is deleted, a new Resource on the same path cannot read it. It gives
            // null data, length 0 and a null hash.
            Resource missing = new Resource() { ResourcePath = path };
            Assert.Null( missing.ResourceData );
            Assert.Equal( 0u, missing.ResourceLength );
            Assert.Null( missing.ResourceHashData );
        }
    }
}
