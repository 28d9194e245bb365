/*
 * Plane-geometry helpers for survey axes held as PointXY polylines with dNorth and dEast values.
 * They cover perpendicular feet and mileage along an axis, left and right offset lines, cross
 * lines, trimming or extending an axis to a mileage range, point-in-polygon and point-in-circle
 * tests, and conversion between plane and geographic coordinates. FootPoint finds the nearest
 * segment and returns an index (-1 before the start, the point count past the end) that
 * FootPointToStart turns into a mileage. ComputeNewCoord uses ComputeStartCoord to place points at
 * two mileages, while the parallel-line builders combine Vertical, VerticalLeft and
 * calcIntersectionPoint. Conversions go through the shared HiMaxSys.CurrentCoord object, so their
 * results depend on the coordinate system it currently holds.
 */
using Collector;
using HCollector.DataSturct;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using HCollector.FunctionClass;

namespace SurveyLib
{
/// <summary>
/// Has no fields and only static methods, so calls share no state except HiMaxSys.CurrentCoord.
/// </summary>
public class CoordOperation
{
  /// <summary>
  /// 计算点cur到轴线的垂足点
  /// </summary>
  /// <param name="cur">平面坐标</param>
  /// <param name="var">构成轴线的坐标点</param>
  /// <param name="outOfLine">垂足点是否位于轴线延长线上</param>
  /// <param name="index">垂足点所位于的线段节点</param>
  /// <param name="Success">是否求得垂足点</param>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static PointXY FootPoint (PointXY cur, PointXY[] @var, ref bool outOfLine,ref int index, ref bool Success)
  {
    PointXY pointXY = new PointXY();
    // Picks the segment closest to cur as measured by DistanceToSegmentNE; the strict comparison
    // keeps the earlier segment on ties. The axis needs at least two points so that some segment
    // is chosen.
    double minDistance = double.MaxValue;
    int nearest = -1;
    for (int segmentIndex = 0; segmentIndex < @var.Length - 1; ++segmentIndex)
    {
      double segmentDistance = DistanceToSegmentNE(cur, @var[segmentIndex], @var[segmentIndex + 1]);
      if (segmentDistance < minDistance)
      {
        minDistance = segmentDistance;
        nearest = segmentIndex;
      }
    }
    // Foot on the infinite line through the nearest segment; it lies on the segment when its
    // distances to both ends add up to the segment length within 0.2. E.g. ends 10 apart and a
    // foot 4 and 6 away passes, while 12 and 2 (past the end) leaves a gap of 4 and fails.
    pointXY = FootOnLine(cur, @var[nearest], @var[nearest + 1]);
    if (Math.Abs(Distance(pointXY, @var[nearest]) + Distance(pointXY, @var[nearest + 1]) - Distance(@var[nearest], @var[nearest + 1])) < 0.2)
    {
      index = nearest;
      outOfLine = false;
      Success = true;
      return pointXY;
    }
    // IsLeftCrossFoot is true when the foot lies before the segment's start. A foot past the end
    // of an interior segment falls beyond a bend and fails here, so only the last segment or a
    // foot before the start reach the extension checks; outOfLine and index keep the caller's
    // values.
    if (!IsLeftCrossFoot(pointXY, @var[nearest], @var[nearest + 1]) && nearest != @var.Length - 2)
    {
      Success = false;
      return pointXY;
    }
    // Tests the backward extension of the first segment: a foot nearer var[0] than var[1] is
    // before the start and is reported with index -1.
    pointXY = FootOnLine(cur, @var[0], @var[1]);
    if (Distance(pointXY, @var[0]) < Distance(pointXY, @var[1]))
    {
      index = -1;
      outOfLine = true;
      Success = true;
      return pointXY;
    }
    if (@var.Length >= 2)
    {
      // Same test on the forward extension of the last segment: a foot farther from the
      // second-to-last point than from the last is past the end, reported with index equal to the
      // point count, which FootPointToStart reads as beyond the end.
      pointXY = FootOnLine(cur, @var[@var.Length - 2], @var[@var.Length - 1]);
      if (Distance(pointXY, @var[@var.Length - 2]) > Distance(pointXY, @var[@var.Length - 1]))
      {
        index = @var.Length;
        outOfLine = true;
        Success = true;
        return pointXY;
      }
    }
    outOfLine = false;
    Success = false;
    return pointXY;
  }

  /// <summary>
  /// Writes the line through p1 and p2 as lineA*East + lineB*North + lineC = 0 and returns the
  /// orthogonal projection of cur onto it, which may fall outside the segment. Example: p1 (N 0, E
  /// 0), p2 (N 0, E 10) give lineA 0, lineB -10, lineC 0, so cur (N 3, E 4) projects to (N 0, E 4).
  /// </summary>
  private static PointXY FootOnLine (PointXY cur, PointXY p1, PointXY p2)
  {
    double lineA = p2.dNorth - p1.dNorth;
    double lineB = p1.dEast - p2.dEast;
    double lineC = p1.dNorth * p2.dEast - p1.dEast * p2.dNorth;
    PointXY pointXY = new PointXY();
    pointXY.dNorth = (lineA * lineA * cur.dNorth - lineA * lineB * cur.dEast - lineB * lineC) / (lineA * lineA + lineB * lineB);
    pointXY.dEast = (lineB * lineB * cur.dEast - lineA * lineB * cur.dNorth - lineA * lineC) / (lineA * lineA + lineB * lineB);
    return pointXY;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsLeftCrossFoot (PointXY foot, PointXY start, PointXY end)
  {
    // True when foot, start and end are collinear in that order within 0.2, i.e. start lies
    // between foot and end. Example: start at 0, end at 10, foot at -3 gives 3 + 10 - 13 = 0.
    return Math.Abs(Distance(foot, start) + Distance(start, end) - Distance(foot, end)) < 0.2;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static double DistanceToSegmentNE (PointXY cur, PointXY t1, PointXY t2)
  {
    // Passes the three points through HiMaxSys.CurrentCoord.xytoBL and measures the converted
    // values with FunctionOfLine.msDistancePointToSegment, so FootPoint ranks segments by that
    // measure rather than by plane distance.
    HiMaxSys.CurrentCoord.xytoBL(cur.dNorth, cur.dEast, ref cur.dNorth, ref cur.dEast);
    HiMaxSys.CurrentCoord.xytoBL(t1.dNorth, t1.dEast, ref t1.dNorth, ref t1.dEast);
    HiMaxSys.CurrentCoord.xytoBL(t2.dNorth, t2.dEast, ref t2.dNorth, ref t2.dEast);
    return FunctionOfLine.msDistancePointToSegment(cur, t1, t2);
  }

  /// <summary>
  /// 垂点：已知两点A和B以及一点C，到AB的垂点，D在AB上且CD是C到AB的垂线
  /// </summary>
  /// <param name="pointa">AB为已知坐标的第一点，该参数为a点</param>
  /// <param name="pointb">AB为已知坐标的第二点，该参数为b点</param>
  /// <param name="R">为AB为线段范围内的距离</param>
  /// <param name="pointc">输出的垂线</param>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool Vertical (PointXY pointa, PointXY pointb, double R, ref PointXY pointc)
  {
    try
    {
      // Places the point at distance R from pointa, perpendicular to pointa→pointb and on its
      // right with north up and east to the right: the direction (dN, dE) is turned to (-dE, dN).
      // Example: a (0,0), b (N 10, E 0), R 2 gives (N 0, E 2).
      pointc.dNorth = pointa.dNorth - (pointb.dEast - pointa.dEast) * R / Distance(pointa, pointb);
      pointc.dEast = pointa.dEast + (pointb.dNorth - pointa.dNorth) * R / Distance(pointa, pointb);
    }
    catch
    {
      return false;
    }
    return true;
  }

  /// <summary>
  /// 判断点在线段上
  /// </summary>
  /// <param name="cur">平面坐标</param>
  /// <param name="start">线段平面坐标x,y</param>
  /// <param name="end">线段平面坐标x,y</param>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsInLine (PointXY cur, PointXY start, PointXY end)
  {
    double a = Distance(cur, start);
    double b = Distance(cur, end);
    double g = Distance(start, end);
    // True when cur lies on the infinite line through start and end within 0.01: the first test
    // covers cur between them, the second cur beyond start, the third cur beyond end. Example:
    // start 0, end 10, cur at 12 gives a 12, b 2, g 10 and a - g - b = 0.
    return Math.Abs(a + b - g) < 0.01 || Math.Abs(b - g - a) < 0.01 || Math.Abs(a - g - b) < 0.01;
  }

  /// <summary>
  /// 得到点pointa在线段pointa pointb上向左偏移，距离为R的垂点pointd
  /// </summary>
  /// <param name="pointa">线段上的起点，已知坐标点</param>
  /// <param name="pointb">线段上的终点，已知坐标点</param>
  /// <param name="R">距离线段pointa pointb的物理距离</param>
  /// <param name="pointd">输出向左偏移后得到的点</param>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool VerticalLeft (PointXY pointa, PointXY pointb, double R, ref PointXY pointd)
  {
    try
    {
      // Mirror of Vertical: offsets pointa by R to the left of pointa→pointb, turning (dN, dE) to
      // (dE, -dN). With a (0,0), b (N 10, E 0), R 2 the result is (N 0, E -2).
      pointd.dNorth = pointa.dNorth + (pointb.dEast - pointa.dEast) * R / Distance(pointa, pointb);
      pointd.dEast = pointa.dEast - (pointb.dNorth - pointa.dNorth) * R / Distance(pointa, pointb);
    }
    catch
    {
      return false;
    }
    return true;
  }

  /// <summary>
  /// 判断点是否属于多边形闭合区域(x为经度,y为纬度)
  /// </summary>
  /// <param name="checkPoint">判断的点</param>
  /// <param name="polygonPoints">组成多边形的点</param>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsInPolygon (System.Drawing.Point checkPoint, System.Drawing.Point[] polygonPoints)
  {
    // Crossing-number test: every edge from the previous vertex (index) to the current one (j)
    // that straddles the horizontal line through checkPoint and meets it to the right of
    // checkPoint flips result, so an odd count means inside. Starting index at the last vertex
    // closes the polygon.
    bool result = false;
    int pointCount = polygonPoints.Length;
    int index = pointCount - 1;
    for (int j = 0; j < pointCount; j++)
    {
      System.Drawing.Point polygonPoint1 = polygonPoints[j];
      System.Drawing.Point polygonPoint2 = polygonPoints[index];
      // The two branches handle edges rising and falling in Y; the half-open comparisons (<= at
      // one end, < at the other) keep a shared vertex from being counted twice and skip horizontal
      // edges. The cross-multiplied comparison is crossingX > checkPoint.X with the division by
      // the edge's Y span removed.
      if (checkPoint.Y < polygonPoint2.Y)
      {
        if (polygonPoint1.Y <= checkPoint.Y && (checkPoint.Y - polygonPoint1.Y) * (polygonPoint2.X - polygonPoint1.X) > (checkPoint.X - polygonPoint1.X) * (polygonPoint2.Y - polygonPoint1.Y))
          result = !result;
      }
      else if (checkPoint.Y < polygonPoint1.Y && (checkPoint.Y - polygonPoint1.Y) * (polygonPoint2.X - polygonPoint1.X) < (checkPoint.X - polygonPoint1.X) * (polygonPoint2.Y - polygonPoint1.Y))
      {
        result = !result;
      }
      index = j;
    }
    return result;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool InPolygon (System.Drawing.Point pos, System.Drawing.Point[] crossP)
  {
    // Winding test: sums the signed angle, in degrees, swept from each vertex to the next as seen
    // from pos. Inside a simple polygon the sum is about ±360 and outside about 0; the absolute
    // value accepts either vertex order, with 0.5 degree of slack. A vertex equal to pos has zero
    // length, so both angles touching it are skipped.
    double angleSum = 0.0;
    for (int vertexIndex = 0; vertexIndex < crossP.Length; ++vertexIndex)
    {
      int nextIndex = (vertexIndex + 1) % crossP.Length;
      System.Drawing.Point toVertex = new System.Drawing.Point(crossP[vertexIndex].X - pos.X, crossP[vertexIndex].Y - pos.Y);
      System.Drawing.Point toNext = new System.Drawing.Point(crossP[nextIndex].X - pos.X, crossP[nextIndex].Y - pos.Y);
      double dotProduct = toVertex.X * toNext.X + toVertex.Y * toNext.Y;
      double crossProduct = toVertex.X * toNext.Y - toVertex.Y * toNext.X;
      double lengthProduct = Math.Sqrt(toVertex.X * toVertex.X + toVertex.Y * toVertex.Y) * Math.Sqrt(toNext.X * toNext.X + toNext.Y * toNext.Y);
      if (lengthProduct > 0.0)
        angleSum += Math.Atan2(crossProduct, dotProduct) / Math.PI * 180.0;
    }
    return Math.Abs(Math.Abs(angleSum) - 360.0) < 0.5;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static double Angle (PointXY pa, PointXY pb)
  {
    try
    {
      // Azimuth of pb from pa in degrees, clockwise from north: acos of the north component gives
      // 0 to 180, and a westward pb (negative dEast difference) is reflected to 360 minus that.
      // Example: pb one unit east gives 90, one unit west gives 270.
      double radians = Math.Acos((pb.dNorth - pa.dNorth) / Distance(pa, pb));
      if (pb.dEast - pa.dEast < 0.0)
        radians = 2.0 * Math.PI - radians;
      return radians * 180.0 / Math.PI;
    }
    catch
    {
      return 0.0;
    }
  }

  /// <summary>
  /// 计算垂足点到起点的物理距离
  /// </summary>
  /// <param name="foot">垂足点</param>
  /// <param name="var">构成轴线的坐标点</param>
  /// <param name="index">轴线里，垂足点所位于的线段节点</param>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static double FootPointToStart (PointXY foot, PointXY[] @var, int index)
  {
    // Turns a foot and the index from FootPoint into mileage from the axis start. An index above
    // the point count returns -1, and index -1 (before the start) returns the plain, positive
    // distance to var[0].
    if (index > @var.Length)
      return -1.0;
    if (index == -1)
      return Distance(foot, @var[0]);
    // Index equal to the point count marks a foot past the end: the total axis length plus the
    // overrun beyond the last point.
    if (index == @var.Length)
      return Distance(foot, @var[@var.Length - 1]) + ComulateMileage(@var);
    // Inside the axis the mileage is all segment lengths before index plus the distance from
    // var[index]. E.g. points at 0, 3 and 7 along one line, with the foot at 5 and index 1, give 3
    // + 2 = 5.
    double mileage = 0.0;
    for (int segmentIndex = 0; segmentIndex < index; ++segmentIndex)
      mileage += Distance(@var[segmentIndex], @var[segmentIndex + 1]);
    return mileage + Distance(@var[index], foot);
  }

  /// <summary>
  /// 两点物理距离
  /// </summary>
  /// <param name="a">第一个点</param>
  /// <param name="b">第二个点</param>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static double Distance (PointXY a, PointXY b)
  {
    // Plane Euclidean distance of the raw dNorth and dEast values, with no conversion.
    return Math.Sqrt(Math.Pow(a.dNorth - b.dNorth, 2.0) + Math.Pow(a.dEast - b.dEast, 2.0));
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static PointXY CenterPointXY (PointXY p1, PointXY p2)
  {
    // Midpoint; the constructor takes north first, then east, as at its use in GetScreenDistance.
    return new PointXY((p1.dNorth + p2.dNorth) / 2.0, (p1.dEast + p2.dEast) / 2.0);
  }

  /// <summary>
  /// 判断点是在线段左侧
  /// </summary>
  /// <param name="pa">线段pa</param>
  /// <param name="pb">线段pb</param>
  /// <param name="pt">点pt</param>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsLeft (PointXY pa, PointXY pb, PointXY pt)
  {
    // Builds lineA*North + lineB*East + lineC, which is zero at pa and pb and positive on the left
    // of pa→pb with north up; points on the line count as left. Example: pa (0,0), pb (N 1, E 0)
    // give lineA 0, lineB -1, lineC 0, so pt at E -1 scores 1 and is left.
    double lineA = pb.dEast - pa.dEast;
    double lineB = pa.dNorth - pb.dNorth;
    double lineC = pb.dNorth * pa.dEast - pa.dNorth * pb.dEast;
    return lineA * pt.dNorth + lineB * pt.dEast + lineC >= 0.0;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsLeftBL (PointXY pa1, PointXY pb1, PointXY pt1)
  {
    // Same test as IsLeft after converting the three inputs into new plane points with
    // HiMaxSys.CurrentCoord.BLtoxy; the inputs are only read.
    PointXY pa = new PointXY();
    HiMaxSys.CurrentCoord.BLtoxy(pa1.dNorth, pa1.dEast, ref pa.dNorth, ref pa.dEast);
    PointXY pb = new PointXY();
    HiMaxSys.CurrentCoord.BLtoxy(pb1.dNorth, pb1.dEast, ref pb.dNorth, ref pb.dEast);
    PointXY pt = new PointXY();
    HiMaxSys.CurrentCoord.BLtoxy(pt1.dNorth, pt1.dEast, ref pt.dNorth, ref pt.dEast);
    double lineA = pb.dEast - pa.dEast;
    double lineB = pa.dNorth - pb.dNorth;
    double lineC = pb.dNorth * pa.dEast - pa.dNorth * pb.dEast;
    return lineA * pt.dNorth + lineB * pt.dEast + lineC >= 0.0;
  }

  /// <summary>
  /// 修改基线坐标
  /// </summary>
  /// <param name="var">基线坐标</param>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool ComputeNewBaseCoord(double startlength, double endlength, ref PointXY[] var)
  {
    // Runs ComputeNewCoord with a local flag and discards it; returns true whatever
    // ComputeNewCoord returns.
    int UpdateBaseLine = 0;
    CoordOperation.ComputeNewCoord(startlength, endlength, ref var, ref UpdateBaseLine);
    return true;
  }

  /// <summary>
  /// Replaces var with the stretch of the axis between mileages startlength and endlength, with the
  /// two computed points as new ends; mileages outside the axis extend it along the first or last
  /// segment. ComputeStartCoord reports each point's segment, or -1 before the start, or var.Length
  /// - 1 beyond the end.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool ComputeNewCoord (
    double startlength,
    double endlength,
    ref PointXY[] var,
    ref int UpdateBaseLine)
  {
    if (var.Length < 1)
      return false;
    int startIndex = 0;
    int endIndex = 0;
    PointXY startPoint = ComputeStartCoord(startlength, var, ref startIndex);
    PointXY endPoint = ComputeStartCoord(endlength, var, ref endIndex);
    // These adjustments move out-of-range indexes onto the first or last segment so the end writes
    // below stay inside the array. UpdateBaseLine becomes 1 when an index was pulled back from the
    // last point and 2 when one was moved up from -1; if both apply the later 2 wins, and if
    // neither, the caller's value is kept.
    if (startIndex == endIndex && startIndex == var.Length - 1)
    {
      --startIndex;
      UpdateBaseLine = 1;
    }
    if (startIndex == endIndex && startIndex == -1)
    {
      ++endIndex;
      UpdateBaseLine = 2;
    }
    if (endIndex == var.Length - 1)
    {
      --endIndex;
      UpdateBaseLine = 1;
    }
    if (startIndex == -1)
    {
      ++startIndex;
      UpdateBaseLine = 2;
    }
    // These writes change the array passed in before var is reassigned, so that original array
    // also has its entries at startIndex and endIndex + 1 overwritten.
    var[startIndex] = startPoint;
    var[endIndex + 1] = endPoint;
    List<PointXY> pointXYList = new List<PointXY>();
    // Example: vertices at mileages 0, 10, 20, 30 with startlength 5 and endlength 25 give indexes
    // 0 and 2, and the new axis is the point at 5, the vertices at 10 and 20, and the point at 25.
    for (int index = startIndex; index <= endIndex + 1; ++index)
      pointXYList.Add(var[index]);
    var = pointXYList.ToArray();
    return true;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static PointXY ComputeStartCoord (double startLength, PointXY[] var, ref int index)
  {
    // Locates the point at a mileage along the polyline and reports its segment through index. A
    // negative mileage extends backward from var[0] along the first segment by |startLength| with
    // index -1; zero returns var[0] and leaves index unchanged.
    PointXY pointXY = new PointXY();
    double length = 0.0;
    if (startLength < 0.0)
    {
      double ratio = Math.Abs(startLength) / Math.Sqrt(Math.Pow(var[0].dNorth - var[1].dNorth, 2.0) + Math.Pow(var[0].dEast - var[1].dEast, 2.0));
      pointXY.dNorth = var[0].dNorth + (var[0].dNorth - var[1].dNorth) * ratio;
      pointXY.dEast = var[0].dEast + (var[0].dEast - var[1].dEast) * ratio;
      index = -1;
      return pointXY;
    }
    if (startLength == 0.0)
      return var[0];
    // Walks the cumulative length; in the first segment whose end reaches startLength, ratio is
    // the leftover distance over that segment's length. Example: segments of 10 and startLength
    // 15: the second segment brings length to 20, ratio (15 - 20 + 10) / 10 = 0.5, its midpoint,
    // index 1.
    for (int segmentIndex = 0; segmentIndex < var.Length - 1; ++segmentIndex)
    {
      double segment = Math.Sqrt(Math.Pow(var[segmentIndex].dNorth - var[segmentIndex + 1].dNorth, 2.0) + Math.Pow(var[segmentIndex].dEast - var[segmentIndex + 1].dEast, 2.0));
      length += segment;
      if (length >= startLength)
      {
        double ratio = (startLength - length + segment) / Math.Sqrt(Math.Pow(var[segmentIndex].dNorth - var[segmentIndex + 1].dNorth, 2.0) + Math.Pow(var[segmentIndex].dEast - var[segmentIndex + 1].dEast, 2.0));
        pointXY.dNorth = var[segmentIndex].dNorth + (var[segmentIndex + 1].dNorth - var[segmentIndex].dNorth) * ratio;
        pointXY.dEast = var[segmentIndex].dEast + (var[segmentIndex + 1].dEast - var[segmentIndex].dEast) * ratio;
        index = segmentIndex;
        return pointXY;
      }
    }
    // Past the total length the point continues along the last segment's direction by the excess,
    // with index var.Length - 1; e.g. total 30 and startLength 34 lands 4 beyond the last point.
    if (startLength > length)
    {
      double ratio = (startLength - length) / Math.Sqrt(Math.Pow(var[var.Length - 1].dNorth - var[var.Length - 2].dNorth, 2.0) + Math.Pow(var[var.Length - 1].dEast - var[var.Length - 2].dEast, 2.0));
      pointXY.dNorth = var[var.Length - 1].dNorth + (var[var.Length - 1].dNorth - var[var.Length - 2].dNorth) * ratio;
      pointXY.dEast = var[var.Length - 1].dEast + (var[var.Length - 1].dEast - var[var.Length - 2].dEast) * ratio;
      index = var.Length - 1;
    }
    return pointXY;
  }

  /// <summary>
  /// 计算线路的里程长度
  /// </summary>
  /// <param name="XYline">线路所有xy点</param>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static double ComulateMileage (PointXY[] XYline)
  {
    // Sum of plane segment lengths; fewer than two points give 0.
    double mileage = 0.0;
    for (int index = 0; index < XYline.Length - 1; ++index)
    {
      double segment = Math.Sqrt((XYline[index].dNorth - XYline[index + 1].dNorth) * (XYline[index].dNorth - XYline[index + 1].dNorth) + (XYline[index].dEast - XYline[index + 1].dEast) * (XYline[index].dEast - XYline[index + 1].dEast));
      mileage += segment;
    }
    return mileage;
  }

  /// <summary>
  /// 返回线路总里程
  /// </summary>
  /// <param name="BLline">线路所有经纬度点</param>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static double ComulateBLMileage (PointXY[] BLline)
  {
    // Converts each point with HiMaxSys.CurrentCoord.BLtoxy into pointBL and appends it, then sums
    // plane segment lengths, so the mileage is in plane units.
    List<PointXY> pointXYList = new List<PointXY>();
    PointXY pointBL = new PointXY();
    for (int pointIndex = 0; pointIndex < BLline.Length; ++pointIndex)
    {
      HiMaxSys.CurrentCoord.BLtoxy(BLline[pointIndex].dNorth, BLline[pointIndex].dEast, ref pointBL.dNorth, ref pointBL.dEast);
      pointXYList.Add(pointBL);
    }
    double mileage = 0.0;
    for (int segmentIndex = 0; segmentIndex < pointXYList.Count - 1; ++segmentIndex)
    {
      mileage += Math.Sqrt((pointXYList[segmentIndex].dNorth - pointXYList[segmentIndex + 1].dNorth) * (pointXYList[segmentIndex].dNorth - pointXYList[segmentIndex + 1].dNorth) + (pointXYList[segmentIndex].dEast - pointXYList[segmentIndex + 1].dEast) * (pointXYList[segmentIndex].dEast - pointXYList[segmentIndex + 1].dEast));
    }
    pointXYList.Clear();
    return mileage;
  }

  /// <summary>
  /// 计算左侧平行轴线后的坐标
  /// </summary>
  /// <param name="pts">基线坐标点</param>
  /// <param name="interval">基线到平行轴线的距离</param>
  /// <param name="leftLine">基线外的平行轴线坐标</param>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void ComulateLeftParaLine (PointXY[] pts, double interval, ref PointXY[] leftLine)
  {
    // Builds a polyline offset interval to the left of pts, with one output point per input point.
    // With fewer than two points or a non-positive interval, leftLine keeps its value.
    if (pts.Length < 2 || interval <= 0.0)
      return;
    List<PointXY> pointXYList = new List<PointXY>();
    PointXY point = new PointXY();
    if (VerticalLeft(pts[0], pts[1], interval, ref point))
      pointXYList.Add(point);
    for (int index = 1; index < pts.Length - 1; ++index)
    {
      point = new PointXY();
      PointXY prevEnd = new PointXY();
      PointXY nextStart = new PointXY();
      PointXY nextEnd = new PointXY();
      PointXY cross = new PointXY();
      // At an interior vertex the left offset of the previous segment runs from the previous
      // output point to prevEnd (Vertical on the reversed segment gives its left side), and that
      // of the next segment from nextStart to nextEnd; their intersection is the mitred corner. At
      // a straight-through vertex the lines are collinear, and one of the two offsets at
      // pts[index] is returned.
      Vertical(pts[index], pts[index - 1], interval, ref prevEnd);
      Vertical(pts[index + 1], pts[index], interval, ref nextEnd);
      VerticalLeft(pts[index], pts[index + 1], interval, ref nextStart);
      calcIntersectionPoint(pointXYList[index - 1], prevEnd, nextStart, nextEnd, ref cross);
      pointXYList.Add(cross);
    }
    int pointCount = pts.Length;
    // The end point is the left offset of the last vertex, again via Vertical on the reversed last
    // segment.
    if (Vertical(pts[pointCount - 1], pts[pointCount - 2], interval, ref point))
      pointXYList.Add(point);
    leftLine = pointXYList.ToArray();
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void ComulateRightParaLine (
    PointXY[] pts,
    double interval,
    ref PointXY[] rightLine)
  {
    // Mirror of ComulateLeftParaLine with Vertical and VerticalLeft swapped, giving the offset to
    // the right of pts with the same corner intersection and early return.
    if (pts.Length < 2 || interval <= 0.0)
      return;
    List<PointXY> pointXYList = new List<PointXY>();
    PointXY point = new PointXY();
    if (Vertical(pts[0], pts[1], interval, ref point))
      pointXYList.Add(point);
    for (int index = 1; index < pts.Length - 1; ++index)
    {
      point = new PointXY();
      PointXY prevEnd = new PointXY();
      PointXY nextStart = new PointXY();
      PointXY nextEnd = new PointXY();
      PointXY cross = new PointXY();
      VerticalLeft(pts[index], pts[index - 1], interval, ref prevEnd);
      VerticalLeft(pts[index + 1], pts[index], interval, ref nextEnd);
      Vertical(pts[index], pts[index + 1], interval, ref nextStart);
      calcIntersectionPoint(pointXYList[index - 1], prevEnd, nextStart, nextEnd, ref cross);
      pointXYList.Add(cross);
    }
    int length = pts.Length;
    if (VerticalLeft(pts[length - 1], pts[length - 2], interval, ref point))
      pointXYList.Add(point);
    rightLine = pointXYList.ToArray();
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void ComulateLeftVerticalLine (
    PointXY start,
    PointXY end,
    double leftWidth,
    double rightWidth,
    ref PointXY[] leftVerLine)
  {
    // Cross line through start, perpendicular to start→end: first point leftWidth to the left,
    // second rightWidth to the right.
    PointXY p0 = new PointXY();
    PointXY p1 = new PointXY();
    VerticalLeft(start, end, leftWidth, ref p0);
    Vertical(start, end, rightWidth, ref p1);
    leftVerLine = new PointXY[2]{ p0, p1 };
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void ComulateRightVerticalLine (
    PointXY start,
    PointXY end,
    double leftWidth,
    double rightWidth,
    ref PointXY[] rightVerLine)
  {
    // Cross line through end. Offsets are taken on the reversed segment end→start, so Vertical
    // lands left of start→end and VerticalLeft right of it, keeping the left-then-right order of
    // ComulateLeftVerticalLine.
    PointXY p0 = new PointXY();
    PointXY p1 = new PointXY();
    VerticalLeft(end, start, rightWidth, ref p1);
    Vertical(end, start, leftWidth, ref p0);
    rightVerLine = new PointXY[2]{ p0, p1 };
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static PointXY[] XYtoBL (PointXY[] var)
  {
    // Converts each point with HiMaxSys.CurrentCoord.xytoBL into a new array of the same length;
    // var's elements are only read.
    List<PointXY> pointXYList = new List<PointXY>();
    for (int index = 0; index < var.Length; ++index)
    {
      PointXY point = new PointXY();
      HiMaxSys.CurrentCoord.xytoBL(var[index].dNorth, var[index].dEast, ref point.dNorth, ref point.dEast);
      pointXYList.Add(point);
    }
    return pointXYList.ToArray();
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static PointXY[] BLtoXY (PointXY[] var)
  {
    // Reverse direction of XYtoBL through BLtoxy, with a result of the same length.
    List<PointXY> pointXYList = new List<PointXY>();
    for (int index = 0; index < var.Length; ++index)
    {
      PointXY point = new PointXY();
      HiMaxSys.CurrentCoord.BLtoxy(var[index].dNorth, var[index].dEast, ref point.dNorth, ref point.dEast);
      pointXYList.Add(point);
    }
    return pointXYList.ToArray();
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void calcIntersectionPoint(PointXY pt1,PointXY pt2,PointXY pt3,PointXY pt4,ref PointXY pt)
  {
    double line1A = pt1.dEast - pt2.dEast;
    double line1B = pt2.dNorth - pt1.dNorth;
    double line1C = pt1.dEast * pt2.dNorth - pt2.dEast * pt1.dNorth;
    double line2A = pt3.dEast - pt4.dEast;
    double line2B = pt4.dNorth - pt3.dNorth;
    double line2C = pt3.dEast * pt4.dNorth - pt4.dEast * pt3.dNorth;
    // determinant is zero when the lines are parallel. If they are also collinear, an endpoint is chosen.
    // Otherwise pt is left unchanged.
    double determinant = line1A * line2B - line2A * line1B;
    if (Math.Abs(determinant) > 1E-09 * (Math.Abs(line1A * line2B) + Math.Abs(line2A * line1B)))
    {
      pt.dNorth = (line2B * line1C - line1B * line2C) / determinant;
      pt.dEast = (line1A * line2C - line2A * line1C) / determinant;
    }
    else if (Math.Abs(line1A * pt3.dNorth + line1B * pt3.dEast - line1C) <= 1E-09 * (Math.Abs(line1A * pt3.dNorth) + Math.Abs(line1B * pt3.dEast) + Math.Abs(line1C)))
    {
      // pt3 is taken when the first segment is longer, pt2 otherwise; in the parallel-line
      // builders both are offsets of the same vertex.
      pt = Distance(pt1, pt2) > Distance(pt3, pt4) ? pt3 : pt2;
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsInCircle (System.Drawing.Point center, double ridus, System.Drawing.Point cur)
  {
    // Compares squared distances, so no square root is needed; a point exactly on the circle is
    // outside. Example: center (0,0), ridus 5, cur (3,4) gives 25, not below 25, so false.
    return (cur.X - center.X) * (cur.X - center.X) + (cur.Y - center.Y) * (cur.Y - center.Y) < ridus * ridus;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static double GetScreenDistance (CoordinateLayer coord, PointXY coordBL, double radiusXY)
  {
    // Converts a ground length radiusXY at coordBL into screen pixels: the point is projected with
    // a CoordConvert built from its dEast, shifted radiusXY east in plane coordinates, converted
    // back, and both points are mapped through coord.CoordToScreen. Only the eastward offset is
    // sampled.
    CoordConvert coordConvert = new CoordConvert(coordBL.dEast);
    PointXY pointXY = coordConvert.BLtoxy(coordBL.dNorth, coordBL.dEast);
    PointXY v2_1 = new PointXY(pointXY.dNorth, pointXY.dEast + radiusXY);
    PointXY v2_2 = coordConvert.xyToBL(v2_1.dNorth, v2_1.dEast);
    System.Drawing.Point screen1 = coord.CoordToScreen(coordBL);
    System.Drawing.Point screen2 = coord.CoordToScreen(v2_2);
    return Math.Sqrt((screen1.X - screen2.X) * (screen1.X - screen2.X) + (screen1.Y - screen2.Y) * (screen1.Y - screen2.Y));
  }
}
}
