// Stand-in for the iPhone: SecCertificate of the Security framework, with DER parsed by OpenSSL.
#include "standin.hpp"
#include <openssl/x509.h>

using namespace standin;

namespace {
struct Certificate : Object { bytes der; };

std::unique_ptr<X509, decltype(&X509_free)> load(const bytes& der) {
	const unsigned char* p = der.data();
	return {d2i_X509(nullptr, &p, (long)der.size()), X509_free};
}
}  // namespace

EXPORT char* UP_SecCertificate_SecCertificateCreateWithData(const char* allocator, const char* data) {
	auto d = get<Data>(data);
	if (!d || !load(d->value)) return nullptr;
	auto c = std::make_shared<Certificate>();
	c->der = d->value;
	return ret(add(c, "SecCertificate"));
}

EXPORT char* UP_SecCertificate_SecCertificateCopyData(const char* certificate) {
	auto c = get<Certificate>(certificate);
	return c ? ret(new_data(c->der)) : nullptr;
}

// The subject's common name, else its first entry.
EXPORT char* UP_SecCertificate_SecCertificateCopySubjectSummary(const char* certificate) {
	auto c = get<Certificate>(certificate);
	if (!c) return nullptr;
	auto x = load(c->der);
	X509_NAME* subject = x ? X509_get_subject_name(x.get()) : nullptr;
	if (!subject || X509_NAME_entry_count(subject) == 0) return nullptr;
	int i = X509_NAME_get_index_by_NID(subject, NID_commonName, -1);
	unsigned char* utf8 = nullptr;
	int n = ASN1_STRING_to_UTF8(&utf8, X509_NAME_ENTRY_get_data(X509_NAME_get_entry(subject, i < 0 ? 0 : i)));
	if (n < 0) return nullptr;
	std::string summary((char*)utf8, n);
	OPENSSL_free(utf8);
	return ret(summary);
}
