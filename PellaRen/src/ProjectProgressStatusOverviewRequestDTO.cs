/*
 * An empty class with no base type; a request of this type carries no parameters.
 */
using EldaVio;

namespace PellaRen;
public class ProjectProgressStatusOverviewRequestDTO
{

}
