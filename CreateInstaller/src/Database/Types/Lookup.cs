/*
 * Empty marker type; GetFields assigns it to lookup columns so that Find keeps only the text after
 * ;#.
 */
namespace CreateInstaller.Database.Types {
  class Lookup {
  }
}
