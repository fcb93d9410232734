// Stand-in for ProBuilder 2: a face of a pb_Object, as triangles indexing the object's
// vertices, with its UV settings and material.
using System.Collections.Generic;
using UnityEngine;

namespace ProBuilder2.Common
{
    public class pb_Face
    {
        int[] _indices;
        int[] _distinctIndices;

        public pb_UV uv;
        public bool manualUV;
        public Material material;

        public pb_Face(int[] indices)
        {
            _indices = (int[])indices.Clone();
            uv = new pb_UV();
        }

        /// <summary>
        /// Triangle list: every three indices are one triangle.
        /// </summary>
        public int[] indices
        {
            get { return _indices; }
        }

        /// <summary>
        /// Each vertex index once, in order of first use.
        /// </summary>
        public int[] distinctIndices
        {
            get
            {
                if (_distinctIndices == null)
                {
                    List<int> _list = new List<int>();
                    foreach (int i in _indices)
                    {
                        if (!_list.Contains(i))
                            _list.Add(i);
                    }
                    _distinctIndices = _list.ToArray();
                }
                return _distinctIndices;
            }
        }
    }
}
