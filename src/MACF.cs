/*
 * Holds a whole work as header metadata, a resolution and a list of scenes, and converts it to and
 * from the EProject model. LoadFromEProject copies header fields into strings and then builds each
 * scene as a list of containers: a background container first, then, for each material, one
 * container per key frame and one per audio clip. ToEProject parses the strings back into dates
 * and numbers. It rebuilds each scene from its first container's background object only.
 */
using System;
using System.Linq;
using System.Drawing;

using GlobalPublic;

namespace MACFEntity
{
    public class Macf
    {
        /// <summary>
        /// Scenes are owned by this Macf through ItemCollection; the list is created once in the
        /// constructor and exposed without a setter.
        /// </summary>
        public class SenceCollection : ItemCollection<Macf, Sence>
        {
            #region 构造方法
            public SenceCollection( Macf owner )
                : base( owner )
            {

            }
            #endregion
        }

        private SenceCollection sences;
        public SenceCollection Sences { get { return sences; } }

        /// <summary>
        /// Both version parts are constants that are not stored, so the version always reads as 1.1
        /// and cannot be set.
        /// </summary>
        public uint PrimaryVersion { get { return 1; } }
        public uint SecondaryVersion { get { return 1; } }

        public Size Resolution { get; set; }
        
        public bool Encrypt { get; set; }
        public string OpusName { get; set; }
        /// <summary>
        /// Page counts are kept as text: LoadFromEProject writes them with ToString, and ToEProject
        /// reads them back with Convert.ToDecimal.
        /// </summary>
        public string OpusPageNumber { get; set; }
        public string OpusCurrentPage { get; set; }
        public string OpusKeyword { get; set; }
        public string OpusLanguage { get; set; }
        public string OpusDescription { get; set; }

        public string Creator { get; set; }
        /// <summary>
        /// Dates are kept as strings written with ToShortDateString and parsed back with
        /// Convert.ToDateTime, so both directions follow the current culture's date format.
        /// </summary>
        public string CreateDate { get; set; }
        public string Maker { get; set; }
        public string MakeDate { get; set; }
        public string Publisher { get; set; }
        public string PublishDate { get; set; }
        public string Copyright { get; set; }
        public string ReserveField1 { get; set; }
        public string ReserveField2 { get; set; }
        public string ReserveField3 { get; set; }
        public string ReserveField4 { get; set; }

        public Macf()
        {
            sences = new SenceCollection( this );
        }

        #region 工程转换
        /// <summary>
        /// 从E动工程加载数据
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        public static Macf LoadFromEProject(EProject project)
        {
            Macf m = new Macf();

            #region 获取工程相关数据
            m.Copyright = project.Copyright;
            m.CreateDate = project.CreationDate.ToShortDateString();
            m.Creator = project.Author;
            m.Encrypt = project.IsEncryption;
            m.MakeDate = project.MakeDate.ToShortDateString();           
            m.Maker = project.Maker;
            m.OpusCurrentPage = project.CurrentCount.ToString();
            m.OpusDescription = project.WorksDescribe;
            m.OpusKeyword = project.Keywords;
            m.OpusLanguage = project.Language;
            m.OpusName = project.WorksName;
            m.OpusPageNumber = project.TotalCount.ToString();
            m.PublishDate = project.PublishDate.ToShortDateString();
            m.Publisher = project.Publisher;
            m.Resolution = new Size(project.Resolution.Width, project.Resolution.Height);
            #endregion

            #region 获取场景内相关数据
            // Each ESence becomes one Sence, added to Sences in project order only after all its
            // containers are built.
            foreach (ESence fmSence in project.Sences)
            {
                Sence mSence = new Sence();

                //场景背景处理
                Container mBackgroundContainer = new Container() { StartTime = 0 };
                // The background container always comes first, with StartTime 0, depth 0 and
                // location (0,0). It is sized to the scene and points at the scene's image.
                // ToEProject looks for the background only at index 0.
                mBackgroundContainer.Objects.Add( new Objects() { DefaultDeep = 0, DefaultLocation = new Point( 0, 0 ), DefaultSize = fmSence.Size, ObjectsType = ObjectsType.Background, Resource = new Resource() { ResourcePath = fmSence.ImagePath } } );
                mSence.Containers.Add( mBackgroundContainer ); //将第一个容器添加至场景

                //获取场景内素材数据
                foreach (EMaterial fmMaterial in fmSence.Materials)
                {
                    // Each key frame of a material gets its own container starting at the key
                    // frame's StartTime; Convert.ToUInt32 throws OverflowException on a negative
                    // value.
                    foreach (EKeyFrame fmKeyFrame in fmMaterial.KeyFrames)
                    {
                        Container mContainer = new Container(){StartTime = Convert.ToUInt32(fmKeyFrame.StartTime )};
                        // Without a tween, the key frame yields one object at its own location and
                        // size, plus three behaviors for location, size and opacity that share the
                        // key frame's Duration.
                        if (fmKeyFrame.TweenAnimation == null)  //非渐变动画,正常动画
                        {
                            mContainer.Objects.Add( new Objects() { DefaultDeep = Convert.ToUInt32(fmMaterial.ZIndex), DefaultLocation = fmKeyFrame.Location, DefaultSize = fmKeyFrame.Size, Resource = new Resource() { ResourcePath = fmMaterial.ImagePath } } );

                            LocationBehavior locationBehavior = new LocationBehavior();
                            // The single move point repeats the key frame's X and Y, with Z taken
                            // from the material's ZIndex.
                            locationBehavior.MovePoints.Add( new LocationBehavior.MovePoint() { X = fmKeyFrame.X, Y = fmKeyFrame.Y, Z = fmMaterial.ZIndex,MoveTime = Convert.ToUInt32(fmKeyFrame.Duration) } );
                            mContainer.Behaviors.Add( locationBehavior);

                            mContainer.Behaviors.Add( new SizeBehavior() { Width = Convert.ToUInt32( fmKeyFrame.Width ), Height = Convert.ToUInt32( fmKeyFrame.Height ), Duration = Convert.ToUInt32( fmKeyFrame.Duration ) } );//处理尺寸变换
                            mContainer.Behaviors.Add( new OpacityBehavior(){ Alpha = Convert.ToUInt32(fmKeyFrame.Opacity), Duration = Convert.ToUInt32(fmKeyFrame.Duration)} );//处理透明度
                        }
                        else  //渐变动画,将渐变动画分解处理
                        {
                            // With a tween, the object starts at the start tween frame's location
                            // and size. Every tween frame then adds its own location, size and
                            // opacity behaviors, so 4 tween frames give 12 behaviors in one
                            // container.
                            mContainer.Objects.Add( new Objects() { DefaultDeep = Convert.ToUInt32(fmMaterial.ZIndex), DefaultLocation = ((ETweenFrame)fmKeyFrame.TweenAnimation.StartTweenFrame).Location, DefaultSize = ((ETweenFrame)fmKeyFrame.TweenAnimation.StartTweenFrame).Size, Resource = new Resource() { ResourcePath = fmMaterial.ImagePath } } );
                            foreach(ETweenFrame fmTweenFrame in fmKeyFrame.TweenAnimation.TweenFrames)
                            {
                                LocationBehavior locationBehavior = new LocationBehavior();
                                // Times count from the start tween frame: a tween frame at
                                // TimePoint 1500 after a start frame at 1000 gives a MoveTime of
                                // 500.
                                locationBehavior.MovePoints.Add( new LocationBehavior.MovePoint() { X = fmTweenFrame.X, Y = fmTweenFrame.Y, Z = fmMaterial.ZIndex,MoveTime = Convert.ToUInt32(fmTweenFrame.TimePoint-((ETweenFrame)fmKeyFrame.TweenAnimation.StartTweenFrame).TimePoint) } );
                                mContainer.Behaviors.Add( locationBehavior ); //处理位置变换

                                mContainer.Behaviors.Add( new SizeBehavior() { Width = Convert.ToUInt32( fmTweenFrame.Width ), Height = Convert.ToUInt32( fmTweenFrame.Height ), Duration = Convert.ToUInt32( fmTweenFrame.TimePoint - ((ETweenFrame)fmKeyFrame.TweenAnimation.StartTweenFrame).TimePoint ) } );//处理尺寸变换
                                // Alpha comes from the key frame's Opacity, not the tween frame's,
                                // so every opacity behavior in the tween has the same Alpha and
                                // only its Duration differs.
                                mContainer.Behaviors.Add( new OpacityBehavior() { Alpha = Convert.ToUInt32( fmKeyFrame.Opacity ), Duration = Convert.ToUInt32( fmTweenFrame.TimePoint - ((ETweenFrame)fmKeyFrame.TweenAnimation.StartTweenFrame).TimePoint ) } );//处理透明度
                            }
                        }
                        // Key-frame containers follow the background container in material order,
                        // then key-frame order.
                        mSence.Containers.Add( mContainer );  //将素材添加至场景
                    }  //遍历关键帧

                    //音频的处理
                    foreach (EAudio audio in fmMaterial.Audios)
                    {
                        // Each audio clip becomes a container with only an AudioBehavior and no
                        // objects, starting at the clip's StartTime and placed after that
                        // material's key-frame containers.
                        Container audioContainer = new Container() { StartTime = Convert.ToUInt32( audio.StartTime )};
                        AudioBehavior audioBehavior = new AudioBehavior();
                        audioBehavior.Resource = new Resource()
                        {
                            ResourcePath = audio.AudioPath
                        };
                        audioContainer.Behaviors.Add(audioBehavior);
                        mSence.Containers.Add(audioContainer);  //将素材添加至场景
                    }
                }  //遍历素材
                m.Sences.Add( mSence );  //将场景最终添加至场景列表
            }  //场景遍历

            #endregion


            return m;
        }
        /// <summary>
        /// 将macf数据写入eproject
        /// </summary>
        /// <returns></returns>
        public EProject ToEProject()
        {
            // Builds the project from the header fields first, then one scene per scene, whose
            // background comes from the background object of the scene's first container.
            EProject project = new EProject();

            project.Copyright = Copyright;
            // Convert.ToDateTime turns a null string into DateTime.MinValue, but throws
            // FormatException on text that is not a date in the current culture.
            project.CreationDate = Convert.ToDateTime(CreateDate);
            project.Author = Creator ;
            project.IsEncryption = Encrypt;
            project.MakeDate = Convert.ToDateTime(MakeDate);
            project.Maker = Maker ;
            // Convert.ToDecimal turns a null string into 0 and throws FormatException on text that
            // is not a number.
            project.CurrentCount = Convert.ToDecimal( OpusCurrentPage );
            project.WorksDescribe = OpusDescription;
            project.Keywords = OpusKeyword;
            project.Language = OpusLanguage;
            project.WorksName = OpusName;
            project.TotalCount = Convert.ToDecimal( OpusPageNumber );
            project.PublishDate = Convert.ToDateTime( PublishDate );
            project.Publisher = Publisher;
            project.Resolution.Width = Resolution.Width;
            project.Resolution.Height = Resolution.Height;

            //生成场景
            foreach (Sence sence in Sences)
            {
                ESence eSence = new ESence();
                // Only the container at index 0 is used; the loop passes over later containers
                // without producing any project data.
                for (int containerIndex = 0; containerIndex < sence.Containers.Count; containerIndex++)
                {
                    Container container = sence.Containers[containerIndex];
                    if(containerIndex == 0)
                    {
                        // Takes the first Background-type object, and OfType skips null entries.
                        // If no such object exists, the ESence keeps its default image path and
                        // size.
                        Objects objects=container.Objects.OfType<Objects>().FirstOrDefault( o => o.ObjectsType == ObjectsType.Background );
                        if(objects != null)
                        {
                            eSence.ImagePath = objects.Resource.ResourcePath;
                            eSence.Size = objects.DefaultSize;
                        }
                    }
                }
                // A scene with no containers still adds an empty ESence, so the project gets one
                // scene per Sence.
                project.Sences.Add( eSence );
            }

            return project;
        }
        #endregion

    }
}
