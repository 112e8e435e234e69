using System.Linq;
using System.Windows.Media.Media3D;
using System.Windows;
using System.Windows.Media;

namespace Xceed.Utils.Wpf.Media3D
{
  /// <summary>
  /// Contains geometries frequently used in Media3D scenes.
  /// </summary>
  internal static class Geometries
  {
    private static MeshGeometry3D s_plane;
    private static MeshGeometry3D s_reflectionPlane;

    /// <summary>
    /// Gets a plane facing the positive-z direction.
    /// The plane spans from -0.5 to 0.5 in the x and y directions.
    /// It has texture coordinates starting at 0,0 in the top left
    /// and ending at 1,1 in the bottom right.
    /// </summary>
    public static MeshGeometry3D Plane
    {
      get
      {
        if( s_plane == null )
        {
          Point3DCollection positions = new Point3DCollection( 4 );
          positions.Add( new Point3D( -0.5, 0.5, 0 ) );
          positions.Add( new Point3D( 0.5, 0.5, 0 ) );
          positions.Add( new Point3D( 0.5, -0.5, 0 ) );
          positions.Add( new Point3D( -0.5, -0.5, 0 ) );
          positions.Freeze();

          Vector3DCollection normals = new Vector3DCollection( 4 );
          normals.Add( new Vector3D( 0, 0, 1 ) );
          normals.Add( new Vector3D( 0, 0, 1 ) );
          normals.Add( new Vector3D( 0, 0, 1 ) );
          normals.Add( new Vector3D( 0, 0, 1 ) );
          normals.Freeze();

          Int32Collection indices = new Int32Collection( 6 );
          indices.Add( 0 );
          indices.Add( 3 );
          indices.Add( 1 );
          indices.Add( 1 );
          indices.Add( 3 );
          indices.Add( 2 );
          indices.Freeze();

          PointCollection textureCoordinates = new PointCollection( 4 );
          textureCoordinates.Add( new Point( 0, 0 ) );
          textureCoordinates.Add( new Point( 1, 0 ) );
          textureCoordinates.Add( new Point( 1, 1 ) );
          textureCoordinates.Add( new Point( 0, 1 ) );
          textureCoordinates.Freeze();

          s_plane = new MeshGeometry3D();
          s_plane.Positions = positions;
          s_plane.Normals = normals;
          s_plane.TriangleIndices = indices;
          s_plane.TextureCoordinates = textureCoordinates;
          s_plane.Freeze();
        }

        return s_plane;
      }
    }

    /// <summary>
    /// Gets the same plane as Plane with its texture turned upside down, so a brush
    /// drawn on it shows the mirror image of the card placed above it.
    /// </summary>
    public static MeshGeometry3D ReflectionPlane
    {
      get
      {
        if( s_reflectionPlane == null )
        {
          MeshGeometry3D plane = Geometries.Plane;

          PointCollection textureCoordinates = new PointCollection( 4 );
          textureCoordinates.Add( new Point( 0, 1 ) );
          textureCoordinates.Add( new Point( 1, 1 ) );
          textureCoordinates.Add( new Point( 1, 0 ) );
          textureCoordinates.Add( new Point( 0, 0 ) );
          textureCoordinates.Freeze();

          s_reflectionPlane = new MeshGeometry3D();
          s_reflectionPlane.Positions = plane.Positions;
          s_reflectionPlane.Normals = plane.Normals;
          s_reflectionPlane.TriangleIndices = plane.TriangleIndices;
          s_reflectionPlane.TextureCoordinates = textureCoordinates;
          s_reflectionPlane.Freeze();
        }

        return s_reflectionPlane;
      }
    }
  }
}
