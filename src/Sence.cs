/*
 * Holds a scene as an ordered list of containers, created in the constructor with this scene as
 * owner so the list is never null. Order matters: conversion puts the background container at
 * index 0 and reads it back from there.
 */
using GlobalPublic;

namespace MACFEntity
{
    public class Sence
    {
        /// <summary>
        /// 动画对象集合
        /// </summary>
        public class ContainerCollection : ItemCollection<Sence, Container>
        {
            #region 构造方法
            public ContainerCollection( Sence owner )
                : base( owner )
            {

            }
            #endregion
        }

        private ContainerCollection containers;

        public ContainerCollection Containers { get { return containers; } }
        
        
        public Sence()
        {
            containers = new ContainerCollection( this );
        }
    }
}
