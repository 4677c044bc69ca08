mkdir -p bin
cp ../packages/nunit.framework.dll bin/
mcs -nologo -target:library -out:bin/Sample.dll src/*.cs
mcs -nologo -target:library -r:bin/Sample.dll -r:../packages/nunit.framework.dll -out:bin/Sample.Tests.dll tests/*.cs
