/// <summary>
/// Exposes the version string as a const, which is inlined wherever it is referenced.
/// </summary>
public class AMMSettings {

  public  const  string  VERSION_NUMBER  =  "1.6" ;

}
